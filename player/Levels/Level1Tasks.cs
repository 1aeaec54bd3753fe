// Level 1's task windows (Prefabs/Level_1/QuestTasks).
public static partial class Scenes
{
	const string Level1Tasks = @"
QuestTasks";
}
