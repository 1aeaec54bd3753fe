// Level 3's prefabs: its game view (the views with the quest objects) and its task windows.
// The room holds the items the puzzles use, a trigger per task step, the four pool-ball slots (each shows the image
// named after the placed ball's item value) and the safe: each tap on it opens the next unsolved unblock puzzle, and
// the tap after the third marks LEVEL_3_SAFE_OPEN. Each unblock field is an 80 px grid (cells 80..560, blocks 4 px
// short of their cells so that neighbours do not touch): the blocker must leave the main block's row before the main
// block can slide to the right wall, where the complete trigger lies.
public static partial class Scenes
{
	static string Level3View => @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    PacientsPaper : QuestItem [] itemType=LEVEL_3_PACIENTS_PAPER
    SafeCodePaper : QuestItem [] itemType=LEVEL_3_SAFE_CODE_PAPER
    ElevatorSmallKey : QuestItem [] itemType=LEVEL_3_ELEVATOR_SMALL_KEY
    DoorKey : QuestItem [] itemType=LEVEL_3_DOOR_KEY
    VegetableKnife : QuestItem [] itemType=LEVEL_3_VEGETABLE_KNIFE
    Hammer : QuestItem [] itemType=LEVEL_3_HAMMER
    Pipe : QuestItem [] itemType=LEVEL_3_PIPE
    MachineCard : QuestItem [] itemType=LEVEL_3_MACHINE_CARD
    Bottle : QuestItem [] itemType=LEVEL_3_BOTTLE
    ExitCard : QuestItem [] itemType=LEVEL_3_EXIT_CARD
    FakeDoorKey : QuestItem [] itemType=LEVEL_3_FAKE_DOOR_KEY
    SuitcaseKey : QuestItem [] itemType=LEVEL_3_SUITCASE_KEY" + Rows(@"
    Ball_# : QuestItem [] itemType=LEVEL_3_POOL_BALL_#", 4) + Rows(@"
    Slot_# : QuestOrderItem [] requireItem=LEVEL_3_POOL_BALL_# resultStoreValue=LEVEL_3_POOL_BALL_# resultStep=LEVEL_3_POOL_BALL_COMBINATION acceptItems=LEVEL_3_POOL_BALL_1,LEVEL_3_POOL_BALL_2,LEVEL_3_POOL_BALL_3,LEVEL_3_POOL_BALL_4
      Ball_45 [ball_1]
      Ball_46 [ball_2]
      Ball_47 [ball_3]
      Ball_48 [ball_4]", 4) + @"
    DoorPadlock : QuestTrigger [] step=LEVEL_3_PADLOCK
    BarSafe : QuestTrigger [] step=LEVEL_3_BAR_SAFE
    Safe : QuestTrigger [] step=LEVEL_3_SAFE_OPEN
    ElevatorDoor : QuestTrigger [] step=LEVEL_3_ELEVATOR_OPEN
    StoneWall : QuestTrigger [] step=LEVEL_3_STONE_WALL_SECRET
    WoodenDoor : QuestTrigger [] step=LEVEL_3_WOODEN_DOR_OPEN
    Hat : QuestTrigger [] step=LEVEL_3_HAT_REMOVE
    BarButton : QuestTrigger [] step=LEVEL_3_BAR_BUTTON_PRESSED
    CashRegister : QuestTrigger [] step=LEVEL_3_OPEN_CASH_REGISTER
    ExitDoor : QuestTrigger [] requireItem=LEVEL_3_EXIT_CARD step=LEVEL_COMPLETE";

	static string Level3Tasks => @"
QuestTasks
  PadLock []
    Digits : SpriteHolder spriteArray=digit_0,digit_1,digit_2,digit_3,digit_4,digit_5,digit_6,digit_7,digit_8,digit_9" + Rows(@"
    CodeSpinner_# : SpinLockUI [] imageHolder=@Digits
      PrevNumber []
      CurrentNumber []
      NextNumber []", 4) + @"
    CloseButton ""Close""
  BarSafeTask []" + Code4 + Rows(@"
  SafeUnblock_# []
    Field
      element_main [] sizeDelta=156,76 anchoredPosition=160,280
      element_1 [] sizeDelta=76,156 anchoredPosition=360,320
      Border
        Complete_Trigger [] sizeDelta=40,76 anchoredPosition=580,280
        Right [] sizeDelta=40,480 anchoredPosition=580,320
        Left [] sizeDelta=40,480 anchoredPosition=60,320
        Top [] sizeDelta=480,40 anchoredPosition=320,580
        Bottom [] sizeDelta=480,40 anchoredPosition=320,60
    Unlocked []
    ResetBtn ""Reset""
    CloseButton ""Close""", 3);
}
