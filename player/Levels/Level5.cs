// Level 5's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
public static partial class Scenes
{
	const string Level5View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level5Tasks = @"
QuestTasks";

	const string Level5Sounds = @"
Sounds : AudioHolder";
}
