// Level 7's prefabs: its game view (the views with the quest objects) and its task windows.
public static partial class Scenes
{
	// The room holds the items the puzzles use, the wallet card (first tap lifts it, the second picks it up)
	// and a trigger per task window; the clock opens the way out, which completes the level.
	const string Level7View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    PaperBall : QuestItem [paper_ball] itemType=LEVEL_7_PAPER_BALL
    AlarmCodePaper : QuestItem [alarm_code_paper] itemType=LEVEL_7_ALARM_CODE_PAPER
    PrintedPaper : QuestItem [printed_paper] itemType=LEVEL_7_PRINTED_PAPER
    CartridgeTop : QuestItem [cartridge_symbols_top] itemType=LEVEL_7_CARTRIDGE_SYMBOLS_TOP
    FilmRed : QuestItem [film_red] itemType=LEVEL_7_FILM_RED
    FilmBlue : QuestItem [film_blue] itemType=LEVEL_7_FILM_BLUE
    FilmGreen : QuestItem [film_green] itemType=LEVEL_7_FILM_GREEN
    FilmYellow : QuestItem [film_yellow] itemType=LEVEL_7_FILM_YELLOW
    ToolboxKeyRight : QuestItem [toolbox_key_right] itemType=LEVEL_7_TOOLBOX_KEY_RIGHT
    WalletCard : WalletCardObject [magnet_card] itemType=LEVEL_7_MAGNET_CARD
    Lock1973 : QuestTrigger [lock_1973] step=LEVEL_7_LOCK_1973_TASK
    LockGb24 : QuestTrigger [lock_gb24] step=LEVEL_7_LOCK_GB24_TASK
    OfficeAlarm : QuestTrigger [office_alarm] step=LEVEL_7_OFFICE_ALARM_TASK
    TrianglesLock : QuestTrigger [triangles_lock] step=LEVEL_7_TRIANGLES_LOCK_TASK
    Symbols : QuestTrigger [symbols] step=LEVEL_7_SYMBOLS_TASK
    ArchiveLightboard : QuestTrigger [lightboard] step=LEVEL_7_ARCHIVE_LIGHTBOARD_TASK
    ToolboxKey : QuestTrigger [toolbox] step=LEVEL_7_TOOLBOX_KEY_TASK
    Lasers : QuestTrigger [lasers] step=LEVEL_7_LASERS_TASK
    Camera : QuestToggleTrigger [camera] steps=LEVEL_7_CAMERA_NORMAL;@CameraNormal,LEVEL_7_CAMERA_GREEN;@CameraGreen,LEVEL_7_CAMERA_BLUE;@CameraBlue
      CameraNormal [camera_normal]
      CameraGreen [camera_green]
      CameraBlue [camera_blue]
    LadderArchive : QuestMultiItem itemType=LEVEL_7_LADDER step=LEVEL_7_ACHIVE_LADDER relatedSteps=LEVEL_7_CABINET_LADDER stepByDefaultCompleted=true backgroundImage=@ArchiveLadder
      ArchiveLadder [ladder]
    LadderCabinet : QuestMultiItem itemType=LEVEL_7_LADDER step=LEVEL_7_CABINET_LADDER relatedSteps=LEVEL_7_ACHIVE_LADDER backgroundImage=@CabinetLadder
      CabinetLadder [ladder]
    Clock : InteractiveType
      OpenButton [clock]
      ClockOpen : InteractiveType, QuestOpenView [clock_open] isMain=true step=LEVEL_7_CLOCK_TASK
        Exit : QuestTrigger [exit] step=LEVEL_7_COMPLETED
      CloseButton []";

	// Spinner windows: a drag starts at a grip of the drag area (its distance from the centre picks the ring).
	// Toolbox key: a 3x3 grid (cells 0-8 by rows); each driver moves its row or column. The columns are jammed (both
	// drivers off) and rows 0 and 1 start pushed left with a box at their left end, so no tap pushes a box off the
	// grid; each box goes one cell right.
	const string Level7Tasks = @"
QuestTasks
  Lock1973Task [lock_1973]" + Code4 + @"
  LockGb24Task [lock_gb24]
    Spinners
      Ring_1 [ring_8] sizeDelta=200,200 localEulerAngles=0,0,90
      Ring_2 [ring_12] sizeDelta=300,300 localEulerAngles=0,0,90
      Ring_3 [ring_24] sizeDelta=400,400 localEulerAngles=0,0,90
      Ring_4 [ring_24] sizeDelta=500,500 localEulerAngles=0,0,90
    SpinnerCenter [] sizeDelta=100,100" + RingGrips + @"
    CloseButton ""Close""
  OfficeAlarmTask : OfficeAlarmTaskUI [office_alarm] correctCodes=2468" + Keyboard + @"
    CloseButton ""Close""
  TrianglesLockTask [triangles_lock]" + Code4 + @"
  SymbolsTask : SymbolsTaskUI [symbols] topPanel=@TopPanel backgroundImages=@Symbol_1,@Symbol_2,@Symbol_3,@Symbol_4 backgroundImageTypes=symbol_0,symbol_1,symbol_2,symbol_3,symbol_4,symbol_5,symbol_6,symbol_7,symbol_8,symbol_9,symbol_10,symbol_11,symbol_12,symbol_13,symbol_14,symbol_15,symbol_16,symbol_17,symbol_18,symbol_19,symbol_20,symbol_21,symbol_22,symbol_23,symbol_24,symbol_25,symbol_26,symbol_27,symbol_28,symbol_29,symbol_30,symbol_31
    TopPanel [symbols_top]
    Symbol_1 []
    Symbol_2 []
    Symbol_3 []
    Symbol_4 []
    Buttons
      Button_1 : NumberButtonUI ""0"" maxValue=31
      Button_2 : NumberButtonUI ""0"" maxValue=31
      Button_3 : NumberButtonUI ""0"" maxValue=31
      Button_4 : NumberButtonUI ""0"" maxValue=31
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_7_CARTRIDGE_SYMBOLS_TOP
    CloseButton ""Close""
  ArchiveLightboardTask : ArchiveLightboardTaskUI [lightboard] filmRed=@FilmRed filmBlue=@FilmBlue filmGreen=@FilmGreen filmYellow=@FilmYellow
    FilmRed [film_red] localEulerAngles=0,0,270
    FilmBlue [film_blue] localEulerAngles=0,0,270
    FilmGreen [film_green] localEulerAngles=0,0,180
    FilmYellow [film_yellow] localEulerAngles=0,0,90
    RedButton : Button [] onClick=@ArchiveLightboardTask.onRedButtonClick
    BlueButton : Button [] onClick=@ArchiveLightboardTask.onBlueButtonClick
    GreenButton : Button [] onClick=@ArchiveLightboardTask.onGreenButtonClick
    YellowButton : Button [] onClick=@ArchiveLightboardTask.onYellowButtonClick
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_7_FILM_RED,LEVEL_7_FILM_BLUE,LEVEL_7_FILM_GREEN,LEVEL_7_FILM_YELLOW
    CloseButton ""Close""
  ToolboxKeyTask : ToolboxKeyTaskUI [toolbox] boxes=@Box_0,@Box_1 missedBox=@Box_1 boxPositions=0;0,1;3 winPositions=0;1,1;4 toolboxDrivers=@TopLeft;6+3+0;true,@TopCenter;7+4+1;true,@TopRight;8+5+2;true,@LeftTop;2+1+0;true,@LeftCenter;5+4+3;true,@LeftBottom;8+7+6;true,@RightTop;2+1+0;false,@RightCenter;5+4+3;false,@RightBottom;8+7+6;false,@BottomLeft;6+3+0;false,@BottomCenter;7+4+1;false,@BottomRight;8+5+2;false
    Box_0 [box] anchoredPosition=-100,100
    Box_1 [box_key] anchoredPosition=-100,0
    TopLeft : Button [driver] anchoredPosition=-100,200 enabled=false onClick=@ToolboxKeyTask.onTopLeftDriverClick
    TopCenter : Button [driver] anchoredPosition=0,200 enabled=false onClick=@ToolboxKeyTask.onTopCenterDriverClick
    TopRight : Button [driver] anchoredPosition=100,200 enabled=false onClick=@ToolboxKeyTask.onTopRightDriverClick
    LeftTop : Button [driver] anchoredPosition=-300,100 enabled=false onClick=@ToolboxKeyTask.onLeftTopDriverClick
    LeftCenter : Button [driver] anchoredPosition=-300,0 enabled=false onClick=@ToolboxKeyTask.onLeftCenterDriverClick
    LeftBottom : Button [driver] anchoredPosition=-200,-100 onClick=@ToolboxKeyTask.onLeftBottomDriverClick
    RightTop : Button [driver] anchoredPosition=100,100 onClick=@ToolboxKeyTask.onRightTopDriverClick
    RightCenter : Button [driver] anchoredPosition=100,0 onClick=@ToolboxKeyTask.onRightCenterDriverClick
    RightBottom : Button [driver] anchoredPosition=200,-100 onClick=@ToolboxKeyTask.onRightBottomDriverClick
    BottomLeft : Button [driver] anchoredPosition=-100,-200 enabled=false onClick=@ToolboxKeyTask.onBottomLeftDriverClick
    BottomCenter : Button [driver] anchoredPosition=0,-200 enabled=false onClick=@ToolboxKeyTask.onBottomCenterDriverClick
    BottomRight : Button [driver] anchoredPosition=100,-200 enabled=false onClick=@ToolboxKeyTask.onBottomRightDriverClick
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_7_TOOLBOX_KEY_RIGHT
    CloseButton ""Close""
  LasersTask : LasersTaskUI [lasers] laserBlockPrefab=Level7LaserBlock laserBlockLinesPrefab=Level7LaserLines laserBlocksParentPrefab=Level7LaserBlocks laserBlockLinesParentPrefab=Level7LaserLinesGrid winLaserDotPoints=@Dot_1,@Dot_2
    Dot_1 [laser_dot]
    Dot_2 [laser_dot]
    CloseButton ""Close""
  ClockTask : ClockTaskUI [clock] buttonTask1=@Task1Button buttonTask2=@Task2Button buttonCompleted=@Completed
    Spinners
      Hand_1 [hour_hand] sizeDelta=200,200
      Hand_2 [minute_hand] sizeDelta=500,500
    SpinnerCenter [] sizeDelta=40,40
    DragArea [] sizeDelta=500,500
      Grip_1 anchoredPosition=100,0
      Grip_2 anchoredPosition=250,0
    Task1Button : Button [button_1] onClick=@ClockTask.OnTask1ButtonClick
    Task2Button : Button [button_2] onClick=@ClockTask.OnTask2ButtonClick
    Completed [completed] enabled=false
    CloseButton ""Close""";

	/// <summary>
	/// Each laser block is a Button with the laser_block sprite, so a block can take a tap. The
	/// four laser properties of LasersTask name the four constants here: laserBlockPrefab,
	/// laserBlockLinesPrefab, laserBlocksParentPrefab and laserBlockLinesParentPrefab. The window
	/// itself holds only Dot_1 and Dot_2, its winLaserDotPoints, plus a Close button.
	/// </summary>
	const string Level7LaserBlock = "LaserBlock : Button [laser_block]";
	/// <summary>
	/// This is LasersTask's laserBlocksParentPrefab, a plain container node named LaserBlocks with
	/// no component or sprite.
	/// </summary>
	const string Level7LaserBlocks = "LaserBlocks";
	/// <summary>
	/// This is LasersTask's laserBlockLinesParentPrefab. The constant is named LaserLinesGrid while
	/// its node is LaserLines, and the lines prefab's node is LaserBlockLines, so a property must
	/// name the constant, not the node, and renaming a constant means changing that property too.
	/// </summary>
	const string Level7LaserLinesGrid = "LaserLines";
	/// <summary>
	/// The root LaserBlockLines component holds sixteen references, each an @ name of one child
	/// directly under it, so a renamed child needs the same change in the root's property. There
	/// are eight outer segments, two per side, four inner segments, and four collision markers, one
	/// per side. The twelve segments use the laser sprite and the markers use the collision sprite.
	/// All sixteen start with enabled=false, so a new copy shows no line or collision until they
	/// are switched on.
	/// </summary>
	const string Level7LaserLines = @"
LaserBlockLines : LaserBlockLines upperLeft=@UpperLeft upperRight=@UpperRight rightUpper=@RightUpper rightBottom=@RightBottom bottomRight=@BottomRight bottomLeft=@BottomLeft leftUpper=@LeftUpper leftBottom=@LeftBottom innerUpperRight=@InnerUpperRight innerBottomRight=@InnerBottomRight innerBottomLeft=@InnerBottomLeft innerUpperLeft=@InnerUpperLeft upperCollision=@UpperCollision rightCollision=@RightCollision bottomCollision=@BottomCollision leftCollision=@LeftCollision
  UpperLeft [laser] enabled=false
  UpperRight [laser] enabled=false
  RightUpper [laser] enabled=false
  RightBottom [laser] enabled=false
  BottomRight [laser] enabled=false
  BottomLeft [laser] enabled=false
  LeftUpper [laser] enabled=false
  LeftBottom [laser] enabled=false
  InnerUpperRight [laser] enabled=false
  InnerBottomRight [laser] enabled=false
  InnerBottomLeft [laser] enabled=false
  InnerUpperLeft [laser] enabled=false
  UpperCollision [collision] enabled=false
  RightCollision [collision] enabled=false
  BottomCollision [collision] enabled=false
  LeftCollision [collision] enabled=false";
}
