// Level 1's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level1View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level1Tasks = @"
QuestTasks";

	const string Level1Sounds = @"
Sounds : AudioHolder";
}
