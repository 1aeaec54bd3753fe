// Level 3's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level3View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level3Tasks = @"
QuestTasks";

	const string Level3Sounds = @"
Sounds : AudioHolder";
}
