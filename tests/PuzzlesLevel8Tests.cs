/*
 * Exercises level 8's task windows from the room, checking quest steps, items, sprites, angles and
 * enabled images. Sequence puzzles are fed through PressInOrder, which taps numbered buttons in a
 * given order. Code puzzles use Play.Press with a string. Several windows need an item used on
 * their item screen before they work. Some checks read images and labels found by bare name
 * instead of a full path.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Level 8's task windows, opened from the level's view as the player does.
[Collection("Host")]
public class PuzzlesLevel8Tests
{
	/// <summary>
	/// Taps the prefix followed by each index in the order given, so the same index may repeat.
	/// </summary>
	static void PressInOrder(string buttons, params int[] order)
	{
		foreach (int i in order)
			Play.Tap(buttons + i);
	}

	[Fact]
	public void DeskCardsOpenOn330AndGiveTheKingEmblem()
	{
		Play.OpenTask(8, "DeskCards");
		// A lone "1" leaves the lock open. "23" after it opens the lock and gives map emblem 4.
		Play.Press("DeskCardsLockTask/Buttons/Card_", "1");
		Play.AssertDone("DeskCardsLockTask", QuestStep.LEVEL_8_DESK_CARDS_LOCK_TASK, false);
		Play.Press("DeskCardsLockTask/Buttons/Card_", "23");
		Play.AssertDone("DeskCardsLockTask", QuestStep.LEVEL_8_DESK_CARDS_LOCK_TASK, true);
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_8_MAP_EMBLEM_4));
	}

	[Fact]
	public void ArrowsLightTheLampOnTheirOrderOnceTheBatteryIsIn()
	{
		Play.OpenTask(8, "Arrows", "Screwdriver", "Battery");
		// The screwdriver and then the battery go in, after which the item screen closes and the
		// battery image shows.
		Play.Use(QuestItemType.LEVEL_8_SCREWDRIVER, "ArrowsTask/ItemRequireScreen");
		Play.Use(QuestItemType.LEVEL_8_ARROWS_GAME_BATTERY, "ArrowsTask/ItemRequireScreen");
		Assert.False(Play.Shown("ArrowsTask/ItemRequireScreen"));
		Assert.True(Host.Find("ArrowsTask/Battery").GetComponent<Image>().enabled);
		// Pressing the arrows in ascending order does not light the lamp, and Arrow_6 stays
		// interactable.
		PressInOrder("ArrowsTask/NumberButtons/Arrow_", 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14);
		Assert.True(Host.Find("Arrow_6").GetComponent<Button>().interactable);
		Play.AssertDone("ArrowsTask", QuestStep.LEVEL_8_ARROWS_TASK, false);
		// This order lights the lamp and completes the task.
		PressInOrder("ArrowsTask/NumberButtons/Arrow_", 6, 5, 12, 14, 3, 7, 4, 0, 2, 1, 9, 10, 13, 11, 8);
		Assert.True(Host.Find("ArrowsTask/Lamp").GetComponent<Image>().enabled);
		Play.AssertDone("ArrowsTask", QuestStep.LEVEL_8_ARROWS_TASK, true);
	}

	[Fact]
	public void ChainsOpenOnTheirSymbols()
	{
		Play.OpenTask(8, "Chains");
		Play.Press("ChainsLockTask/Buttons/Chain_", "1");
		Play.AssertDone("ChainsLockTask", QuestStep.LEVEL_8_CHAINS_LOCK_TASK, false);
		// After the first "1", pressing "113" leaves chain 1 showing the chain_2 sprite and opens
		// the lock.
		Play.Press("ChainsLockTask/Buttons/Chain_", "113");
		Assert.Equal("chain_2", Host.Find("Chain_1").GetComponent<Image>().sprite.name);
		Play.AssertDone("ChainsLockTask", QuestStep.LEVEL_8_CHAINS_LOCK_TASK, true);
	}

	[Fact]
	public void FireplaceBlocksOpenOnTheirOrderAndUseTheCupAndPaper()
	{
		Play.OpenTask(8, "Fireplace", "HotCup", "FireplacePaper");
		// Blocks 0 to 7 in order fail. The next order opens the fireplace, uses up the hot cup and
		// the paper, and gives the cylinder.
		PressInOrder("FireplaceBlocksTask/NumberButtons/Block_", 0, 1, 2, 3, 4, 5, 6, 7);
		Play.AssertDone("FireplaceBlocksTask", QuestStep.LEVEL_8_FIREPLACE_BLOCKS_TASK, false);
		PressInOrder("FireplaceBlocksTask/NumberButtons/Block_", 0, 8, 14, 1, 10, 6, 9, 3);
		Play.AssertDone("FireplaceBlocksTask", QuestStep.LEVEL_8_FIREPLACE_BLOCKS_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_8_HOT_CUP));
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_8_FIREPLACE_PAPER));
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_8_FIREPLACE_CYLINDER));
	}

	[Fact]
	public void LabyrinthBallLightsTheGreenLightAndStopsAtTheFinish()
	{
		Play.OpenTask(8, "Labyrinth", "Magnet");
		Play.Use(QuestItemType.LEVEL_8_LABYRINTH_MAGNET, "LabyrinthTask/ItemRequireScreen");
		Assert.True(Host.Find("MissedMagnet").GetComponent<Image>().enabled);
		Transform ball = Host.Find("LabyrinthTask/Ball").transform;
		Vector3 start = ball.localPosition;
		// Each move taps a magnet or a part, then runs 0.5 seconds so the ball and parts can
		// finish moving.
		void Move(string magnet)
		{
			Play.Tap("LabyrinthTask/" + magnet);
			Host.RunSeconds(0.5f);
		}
		// The top magnet and a tap on part 0 leave the ball at its start and part 0 at angle 0.
		Move("TopMagnet");
		Move("Part_0");
		Assert.Equal(start, ball.localPosition);
		Assert.Equal(0f, Host.Find("Part_0").transform.localEulerAngles.z);
		// A tap on part 4 turns it to 270 degrees, checked to two decimal places.
		Move("Part_4");
		Assert.Equal(270f, Host.Find("Part_4").transform.localEulerAngles.z, 2);
		Play.AssertDone("LabyrinthTask", QuestStep.LEVEL_8_LABYRINTH_TASK, false);
		// The right magnet lights green light 1 and disables the finish cover. Bottom, right and
		// top magnets then finish the labyrinth.
		Move("RightMagnet");
		Assert.True(Play.Shown("GreenLight_1"));
		Assert.False(Host.Find("FinishCover").GetComponent<Image>().enabled);
		Move("BottomMagnet");
		Move("RightMagnet");
		Move("TopMagnet");
		Play.AssertDone("LabyrinthTask", QuestStep.LEVEL_8_LABYRINTH_TASK, true);
	}

	[Fact]
	public void ToolboxLockOpensOnItsDots()
	{
		Play.OpenTask(8, "Toolbox");
		PressInOrder("ToolboxLockTask/NumberButtons/Dot_", 0, 1, 2, 3);
		Play.AssertDone("ToolboxLockTask", QuestStep.LEVEL_8_TOOLBOX_LOCK_TASK, false);
		Assert.False(Host.Find("Line_0").GetComponent<Image>().enabled);
		// Dots 4, 3, 7, 6 open the toolbox lock.
		PressInOrder("ToolboxLockTask/NumberButtons/Dot_", 4, 3, 7, 6);
		Play.AssertDone("ToolboxLockTask", QuestStep.LEVEL_8_TOOLBOX_LOCK_TASK, true);
	}

	[Fact]
	public void EmblemLockOpensOnTheMapPairsAndUsesTheMap()
	{
		Play.OpenTask(8, "Emblems", "CabinMap", "MapEmblem1");
		// With only emblem 1 put in, emblem 1's image is on and emblem 2's is off.
		Play.Use(QuestItemType.LEVEL_8_MAP_EMBLEM_1, "EmblemLockTask/ItemRequireScreen");
		Assert.True(Host.Find("Emblem_1").GetComponent<Image>().enabled);
		Assert.False(Host.Find("Emblem_2").GetComponent<Image>().enabled);
		// After this press, pair 9's label reads "D" and the lock stays shut. The second press
		// opens it and consumes the cabin map.
		Play.Press("EmblemLockTask/Buttons/Pair_", "3205356537");
		Assert.Equal("D", Play.Label("Pair_9"));
		Play.AssertDone("EmblemLockTask", QuestStep.LEVEL_8_EMBLEM_LOCK_TASK, false);
		Play.Press("EmblemLockTask/Buttons/Pair_", "0000000001");
		Play.AssertDone("EmblemLockTask", QuestStep.LEVEL_8_EMBLEM_LOCK_TASK, true);
		Assert.True(ClientDataVo.userData.HasUsedItem(QuestItemType.LEVEL_8_CABIN_MAP));
	}

	[Fact]
	public void LatinLockOpensOn0368UnderItsCover()
	{
		Play.OpenTask(8, "Door/OpenButton", "LatinCircle");
		Assert.True(Play.Shown("LatinLockTask/LatinCover"));
		Play.Use(QuestItemType.LEVEL_8_LATIN_LOCK_CIRCLE, "LatinLockTask/ItemRequireScreen");
		Assert.True(Host.Find("MissedCircle").GetComponent<Image>().enabled);
		// A 150 drag turns ring 1 to 2·360/13, about 55.38 degrees, which is two of thirteen equal
		// steps.
		Play.Drag("LatinLockTask/DragArea/Grip", 0, 150);
		Assert.Equal(2 * 360f / 13, Host.Find("Ring_1").transform.eulerAngles.z, 2);
		// "0367" leaves the lock shut. Pressing "0001" after it opens the lock.
		Play.Press("LatinLockTask/Buttons/Digit_", "0367");
		Play.AssertDone("LatinLockTask", QuestStep.LEVEL_8_LATIN_LOCK_TASK, false);
		Play.Press("LatinLockTask/Buttons/Digit_", "0001");
		Play.AssertDone("LatinLockTask", QuestStep.LEVEL_8_LATIN_LOCK_TASK, true);
	}

	[Fact]
	public void ShapesOpenAndTheGreenOneShowsWithItsCylinder()
	{
		Play.OpenTask(8, "Shapes", "Pliers", "GreenCylinder");
		Assert.False(Play.Shown("ShapesTask/GreenShape"));
		// The pliers alone do not close the item screen.
		Play.Use(QuestItemType.LEVEL_8_PLIERS, "ShapesTask/ItemRequireScreen");
		Assert.True(Play.Shown("ShapesTask/ItemRequireScreen"));
		// Tapping the yellow shape opens it, and tapping the opened shape closes it again.
		Play.Tap("YellowShape");
		Assert.True(Play.Shown("YellowShapeOpened"));
		Play.Tap("YellowShapeOpened");
		Assert.True(Play.Shown("YellowShape"));
		// The green shape shows only after its cylinder is used. Opening it gives map emblem 3,
		// while the shapes step stays open.
		Play.Use(QuestItemType.LEVEL_8_GREEN_CYLINDER, "ShapesTask/ItemRequireScreen");
		Assert.True(Play.Shown("ShapesTask/GreenShape"));
		Play.Tap("GreenShape");
		Play.Tap("GreenShapeOpened/MapEmblem3");
		Assert.True(ClientDataVo.userData.HasItem(QuestItemType.LEVEL_8_MAP_EMBLEM_3));
		Play.AssertDone("ShapesTask", QuestStep.LEVEL_8_SHAPES_TASK, false);
	}
}
