// Level 8's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level8View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level8Tasks = @"
QuestTasks";

	const string Level8Sounds = @"
Sounds : AudioHolder";
}
