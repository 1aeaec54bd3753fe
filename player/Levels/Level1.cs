// Level 1's prefabs: its game view (the views with the quest objects) and its sounds; the task windows are in Level1Tasks.cs.
public static partial class Scenes
{
	const string Level1View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true";

	const string Level1Sounds = @"
Sounds : AudioHolder";
}
