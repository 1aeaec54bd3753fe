// Level 2's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level2View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level2Tasks = @"
QuestTasks";

	const string Level2Sounds = @"
Sounds : AudioHolder";
}
