// Level 6's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level6View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level6Tasks = @"
QuestTasks";

	const string Level6Sounds = @"
Sounds : AudioHolder";
}
