// Level 4's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level4View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level4Tasks = @"
QuestTasks";

	const string Level4Sounds = @"
Sounds : AudioHolder";
}
