// Level 7's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level7View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level7Tasks = @"
QuestTasks";

	const string Level7Sounds = @"
Sounds : AudioHolder";
}
