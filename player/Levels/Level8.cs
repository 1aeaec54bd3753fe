// Level 8's prefabs: its game view (the views with the quest objects) and its task windows.
public static partial class Scenes
{
	// The room holds the items the puzzles use and a trigger per task step; the door opens on the Latin lock, and
	// behind it the exit completes the level.
	const string Level8View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    HotCup : QuestItem [] itemType=LEVEL_8_HOT_CUP
    FireplacePaper : QuestItem [] itemType=LEVEL_8_FIREPLACE_PAPER
    Screwdriver : QuestItem [] itemType=LEVEL_8_SCREWDRIVER
    Battery : QuestItem [] itemType=LEVEL_8_ARROWS_GAME_BATTERY
    Magnet : QuestItem [] itemType=LEVEL_8_LABYRINTH_MAGNET
    MapEmblem1 : QuestItem [] itemType=LEVEL_8_MAP_EMBLEM_1
    MapEmblem2 : QuestItem [] itemType=LEVEL_8_MAP_EMBLEM_2
    CabinMap : QuestItem [] itemType=LEVEL_8_CABIN_MAP
    GreenCylinder : QuestItem [] itemType=LEVEL_8_GREEN_CYLINDER
    LatinCircle : QuestItem [] itemType=LEVEL_8_LATIN_LOCK_CIRCLE
    Pliers : QuestItem [] itemType=LEVEL_8_PLIERS
    DeskCards : QuestTrigger [] step=LEVEL_8_DESK_CARDS_LOCK_TASK unlockItems=LEVEL_8_MAP_EMBLEM_4
    Arrows : QuestTrigger [] step=LEVEL_8_ARROWS_TASK
    Chains : QuestTrigger [] step=LEVEL_8_CHAINS_LOCK_TASK
    Fireplace : QuestTrigger [] step=LEVEL_8_FIREPLACE_BLOCKS_TASK unlockItems=LEVEL_8_FIREPLACE_CYLINDER
    Labyrinth : QuestTrigger [] step=LEVEL_8_LABYRINTH_TASK
    Toolbox : QuestTrigger [] step=LEVEL_8_TOOLBOX_LOCK_TASK
    Emblems : QuestTrigger [] step=LEVEL_8_EMBLEM_LOCK_TASK
    Shapes : QuestTrigger [] step=LEVEL_8_SHAPES_TASK
    Door : InteractiveType [door]
      OpenButton []
      DoorOpen : InteractiveType, QuestOpenView [door_open] isMain=true step=LEVEL_8_LATIN_LOCK_TASK
        Exit : QuestTrigger [exit] step=LEVEL_COMPLETE
      CloseButton []";

	// Labyrinth walls, five cells a row: every square is walled round its border, with gates and a few inner walls
	// for the path right, down, right, up (a green light at square 1's cell (0,2), the finish at square 2's (1,3)).
	const string L8F5 = "false,false,false,false,false", L8T5 = "true,true,true,true,true";
	/// <summary>
	/// Each wall list below is 25 flags in five groups of five, one group per row. L8L5 flags only
	/// a row's first cell and L8R5 only its last, so five copies of either draw one whole edge of a
	/// square.
	/// </summary>
	const string L8L5 = "true,false,false,false,false", L8R5 = "false,false,false,false,true";
	/// <summary>
	/// L8Top flags entries 0 to 4, the whole first row, and L8Bottom flags entries 20 to 24, the
	/// last row. Because every piece is const, each concatenation is joined at compile time into
	/// one comma-separated list.
	/// </summary>
	const string L8Top = L8T5 + "," + L8F5 + "," + L8F5 + "," + L8F5 + "," + L8F5, L8Bottom = L8F5 + "," + L8F5 + "," + L8F5 + "," + L8F5 + "," + L8T5;
	/// <summary>
	/// Built from L8L5 and L8R5, these flag entries 0, 5, 10, 15, 20 and entries 4, 9, 14, 19, 24:
	/// the first and the last cell of every row.
	/// </summary>
	const string L8Left = L8L5 + "," + L8L5 + "," + L8L5 + "," + L8L5 + "," + L8L5, L8Right = L8R5 + "," + L8R5 + "," + L8R5 + "," + L8R5 + "," + L8R5;
	/// <summary>
	/// The closed square: each of the four lists flags only the border on its own side, with no
	/// gate and no inner wall. Part_3, Part_4 and Part_5 use it unchanged.
	/// </summary>
	const string L8Walled = "topBlocks=" + L8Top + " bottomBlocks=" + L8Bottom + " leftBlocks=" + L8Left + " rightBlocks=" + L8Right;
	/// <summary>
	/// Square 0 differs from L8Walled only in rightBlocks. The first group there is all false, so
	/// entry 4, the right edge of row 0, is the one opening.
	/// </summary>
	const string L8Square0 = "topBlocks=" + L8Top + " bottomBlocks=" + L8Bottom + " leftBlocks=" + L8Left + " rightBlocks=" + L8F5 + "," + L8R5 + "," + L8R5 + "," + L8R5 + "," + L8R5;
	/// <summary>
	/// Square 1: leftBlocks opens entry 0, the left edge of row 0, level with square 0's opening.
	/// rightBlocks leaves all of row 2 (entries 10 to 14) open as the exit, but flags entry 2, an
	/// inner wall in row 0. bottomBlocks flags entry 12, an inner wall in the middle of row 2,
	/// besides the last-row border.
	/// </summary>
	const string L8Square1 = "topBlocks=" + L8Top + " bottomBlocks=" + L8F5 + "," + L8F5 + ",false,false,true,false,false," + L8F5 + "," + L8T5 +
		" leftBlocks=" + L8F5 + "," + L8L5 + "," + L8L5 + "," + L8L5 + "," + L8L5 + " rightBlocks=false,false,true,false,true," + L8R5 + "," + L8F5 + "," + L8R5 + "," + L8R5;
	/// <summary>
	/// Square 2: leftBlocks opens entry 10, the left edge of row 2, in the same row as square 1's
	/// exit. Besides their borders, topBlocks flags entry 8 (row 1, column 3) and rightBlocks flags
	/// entry 13 (row 2, column 3), the two inner walls.
	/// </summary>
	const string L8Square2 = "topBlocks=" + L8T5 + ",false,false,false,true,false," + L8F5 + "," + L8F5 + "," + L8F5 + " bottomBlocks=" + L8Bottom +
		" leftBlocks=" + L8L5 + "," + L8L5 + "," + L8F5 + "," + L8L5 + "," + L8L5 + " rightBlocks=" + L8R5 + "," + L8R5 + ",false,false,false,true,true," + L8R5 + "," + L8R5;

	/// <summary>
	/// One window per task, in the same indented notation as Level8View; the labyrinth parts step
	/// out of the verbatim string to splice in the wall strings above. The required items match the
	/// view: screwdriver, battery, magnet, green cylinder, Latin circle and emblems 1 and 2 lie in
	/// the room. Emblem 3 sits in the shapes window under the opened green shape, and emblem 4 is
	/// listed in the desk cards trigger's unlockItems. The emblem pair buttons cycle codes 65 to
	/// 72, shown as the letters A to H, and the chain buttons cycle 0 to 3.
	/// </summary>
	const string Level8Tasks = @"
QuestTasks
  DeskCardsLockTask [desk_cards_lock]
    Buttons
      Card_1 ""0""
      Card_2 ""0""
      Card_3 ""0""
    CloseButton ""Close""
  ArrowsTask [arrows]
    Lamp [lamp]
    NumberButtons
      Arrow_0 [arrow]
      Arrow_1 [arrow]
      Arrow_2 [arrow]
      Arrow_3 [arrow]
      Arrow_4 [arrow]
      Arrow_5 [arrow]
      Arrow_6 [arrow]
      Arrow_7 [arrow]
      Arrow_8 [arrow]
      Arrow_9 [arrow]
      Arrow_10 [arrow]
      Arrow_11 [arrow]
      Arrow_12 [arrow]
      Arrow_13 [arrow]
      Arrow_14 [arrow]
    Battery [battery]
    BatteryCap [battery_cap]
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_8_SCREWDRIVER,LEVEL_8_ARROWS_GAME_BATTERY followSequence=true
    CloseButton ""Close""
  ChainsLockTask : ChainsLockTaskUI [chains_lock] backgroundImageTypes=chain_0,chain_1,chain_2,chain_3 backgroundImages=@Chain_1,@Chain_2,@Chain_3,@Chain_4
    Buttons
      Chain_1 : NumberButtonUI [] maxValue=3
      Chain_2 : NumberButtonUI [] maxValue=3
      Chain_3 : NumberButtonUI [] maxValue=3
      Chain_4 : NumberButtonUI [] maxValue=3
    CloseButton ""Close""
  FireplaceBlocksTask [fireplace_blocks]
    NumberButtons
      Block_0 [block]
      Block_1 [block]
      Block_2 [block]
      Block_3 [block]
      Block_4 [block]
      Block_5 [block]
      Block_6 [block]
      Block_7 [block]
      Block_8 [block]
      Block_9 [block]
      Block_10 [block]
      Block_11 [block]
      Block_12 [block]
      Block_13 [block]
      Block_14 [block]
      Block_15 [block]
    CloseButton ""Close""
  LabyrinthTask : LabyrinthTaskUI [labyrinth] gameParts=@Part_0,@Part_1,@Part_2,@Part_3,@Part_4,@Part_5 bigSquares=@Part_0,@Part_1,@Part_2,@Part_3,@Part_4,@Part_5 greenLights=@GreenLight_1 gameBall=@Ball finishCover=@FinishCover missedMagnet=@MissedMagnet
    Part_0 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart0Click " + L8Square0 + @"
    Part_1 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart1Click " + L8Square1 + @"
      GreenLight_1 : LabyrinthGreenLight [green_light] x=0 y=2 bigSquareIndex=1
    Part_2 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart2Click " + L8Square2 + @"
    Part_3 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart3Click " + L8Walled + @"
    Part_4 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart4Click " + L8Walled + @"
    Part_5 : LabyrinthBigSquare, Button [part] onClick=@LabyrinthTask.onGamePart5Click " + L8Walled + @"
    FinishCover [finish_cover]
    Ball [ball]
    TopMagnet : Button [magnet] onClick=@LabyrinthTask.onTopMagnetClick
    LeftMagnet : Button [magnet] onClick=@LabyrinthTask.onLeftMagnetClick
    RightMagnet : Button [magnet] onClick=@LabyrinthTask.onRightMagnetClick
    BottomMagnet : Button [magnet] onClick=@LabyrinthTask.onBottomMagnetClick
    MissedMagnet [magnet]
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_8_LABYRINTH_MAGNET
    CloseButton ""Close""
  ToolboxLockTask : ToolboxLockTaskUI [toolbox_lock] redLines=@Line_0,@Line_1,@Line_2,@Line_3,@Line_4,@Line_5,@Line_6,@Line_7,@Line_8
    NumberButtons
      Dot_0 []
      Dot_1 []
      Dot_2 []
      Dot_3 []
      Dot_4 []
      Dot_5 []
      Dot_6 []
      Dot_7 []
      Dot_8 []
    RedLines
      Line_0 [red_line]
      Line_1 [red_line]
      Line_2 [red_line]
      Line_3 [red_line]
      Line_4 [red_line]
      Line_5 [red_line]
      Line_6 [red_line]
      Line_7 [red_line]
      Line_8 [red_line]
    CloseButton ""Close""
  EmblemLockTask : EmblemLockTaskUI [emblem_lock] missedEmblems=@Emblem_1,@Emblem_2,@Emblem_3,@Emblem_4
    Emblems
      Emblem_1 [map_emblem_1]
      Emblem_2 [map_emblem_2]
      Emblem_3 [map_emblem_3]
      Emblem_4 [map_emblem_4]
    Buttons
      Pair_1 : NumberButtonUI """" asciiNumbers=true minValue=65 maxValue=72
      Pair_2 """"
      Pair_3 : NumberButtonUI """" asciiNumbers=true minValue=65 maxValue=72
      Pair_4 """"
      Pair_5 : NumberButtonUI """" asciiNumbers=true minValue=65 maxValue=72
      Pair_6 """"
      Pair_7 : NumberButtonUI """" asciiNumbers=true minValue=65 maxValue=72
      Pair_8 """"
      Pair_9 : NumberButtonUI """" asciiNumbers=true minValue=65 maxValue=72
      Pair_10 """"
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_8_MAP_EMBLEM_1,LEVEL_8_MAP_EMBLEM_2,LEVEL_8_MAP_EMBLEM_3,LEVEL_8_MAP_EMBLEM_4
    CloseButton ""Close""
  LatinLockTask : LatinLockTaskUI [latin_lock] missedCircle=@MissedCircle cover=@LatinCover requiredStep=LEVEL_8_FIREPLACE_BLOCKS_TASK
    Spinners
      Ring_1 [latin_ring] sizeDelta=400,400
    SpinnerCenter []
    DragArea []
      Grip anchoredPosition=150,0
    MissedCircle [latin_ring]
    Buttons
      Digit_1 """"
      Digit_2 """"
      Digit_3 """"
      Digit_4 """"
    LatinCover [latin_cover]
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_8_LATIN_LOCK_CIRCLE
    CloseButton ""Close""
  ShapesTask : ShapesTaskUI [shapes] yellowShape=@YellowShape yellowShapeOpened=@YellowShapeOpened redShape=@RedShape redShapeOpened=@RedShapeOpened blueShape=@BlueShape blueShapeOpened=@BlueShapeOpened greenShape=@GreenShape greenShapeOpened=@GreenShapeOpened
    YellowShape : Button [yellow_shape] onClick=@ShapesTask.onYellowShapeClicked
    YellowShapeOpened : Button [yellow_shape_opened] onClick=@ShapesTask.onYellowShapeOpenedClicked
    RedShape : Button [red_shape] onClick=@ShapesTask.onRedShapeClicked
    RedShapeOpened : Button [red_shape_opened] onClick=@ShapesTask.onRedShapeOpenedClicked
    BlueShape : Button [blue_shape] onClick=@ShapesTask.onBlueShapeClicked
    BlueShapeOpened : Button [blue_shape_opened] onClick=@ShapesTask.onBlueShapeOpenedClicked
    GreenShape : Button [green_shape] onClick=@ShapesTask.onGreenShapeClicked
    GreenShapeOpened : Button [green_shape_opened] onClick=@ShapesTask.onGreenShapeOpenedClicked
      MapEmblem3 : QuestItem [] itemType=LEVEL_8_MAP_EMBLEM_3
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_8_GREEN_CYLINDER
    CloseButton ""Close""";
}
