// Level 4's prefabs: its game view (the views with the quest objects) and its task windows.
// The room holds the items the puzzles use and a trigger per task step. The kitchen circles are nested rings round
// the centre (ring n is n*100 px wide and starts turned n*10 degrees, off its answer); a drag starts at one of the
// DragArea's grips, each on its ring's band, because a drag here starts at an object. The scheme is one row of line
// chips between a begin and an end connector, each chip shown once its scheme item is used.
public static partial class Scenes
{
	static string Level4View => @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    Pager : QuestItem [] itemType=LEVEL_4_PAGER
    KitchenCircle : QuestItem [] itemType=LEVEL_4_KITCHEN_CIRCLE" + Rows(@"
    SchemeItem_# : QuestItem [] itemType=LEVEL_4_SCHEME_ITEM_#", 4) + @"
    ExitCard : QuestItem [] itemType=LEVEL_4_EXIT_CARD
    BicyclePump : QuestItem [] itemType=LEVEL_4_BICYCLE_PUMP
    BicycleSpoke : QuestItem [] itemType=LEVEL_4_BICYCLE_SPOKE
    BlackTape : QuestItem [] itemType=LEVEL_4_BLACK_TAPE
    Wire : QuestItem [] itemType=LEVEL_4_WIRE
    EmergencyHammer : QuestItem [] itemType=LEVEL_4_EMERGENCY_HAMMER
    GlassPiece : QuestItem [] itemType=LEVEL_4_GLASS_PIECE
    Keychain : QuestItem [] itemType=LEVEL_4_KEYCHAIN
    PipeCap : QuestItem [] itemType=LEVEL_4_PIPE_CAP
    PlasticKey : QuestItem [] itemType=LEVEL_4_PLASTIC_KEY
    WrenchCap : QuestItem [] itemType=LEVEL_4_WRENCH_CAP
    Wrench : QuestItem [] itemType=LEVEL_4_WRENCH
    Pan : QuestItem [] itemType=LEVEL_4_PAN
    GasTank : QuestItem [] itemType=LEVEL_4_GAS_TANK
    SmallPipe : QuestItem [] itemType=LEVEL_4_SMALL_PIPE
    Pruner : QuestItem [] itemType=LEVEL_4_PRUNER
    GasCabinetKey : QuestItem [] itemType=LEVEL_4_GAS_CABINET_KEY
    FreezeWallet : QuestItem [] itemType=LEVEL_4_FREEZE_WALLET
    Brick : QuestItem [] itemType=LEVEL_4_BRICK
    ElevatorButtons : QuestItem [] itemType=LEVEL_4_ELEVATOR_BUTTONS
    Chisel : QuestItem [] itemType=LEVEL_4_CHISEL
    TriangularKey : QuestItem [] itemType=LEVEL_4_TRIANGULAR_KEY
    KitchenExitKey : QuestItem [] itemType=LEVEL_4_KITCHEN_EXIT_KEY
    WarehouseKey : QuestItem [] itemType=LEVEL_4_WAREHOUSE_KEY
    Kettle : QuestItem [] itemType=LEVEL_4_KETTLE
    Cup : QuestItem [] itemType=LEVEL_4_CUP
    Coffee : QuestItem [] itemType=LEVEL_4_COFFEE
    KitchenDoor : QuestTrigger [] step=LEVEL_4_KITCKEN_UNLOCK
    Scheme : QuestTrigger [] step=LEVEL_4_SCHEME_TASK
    Elevator : QuestTrigger [] step=LEVEL_4_ELEVATOR_CODE
    PinCode : QuestTrigger [] step=LEVEL_4_PINCODE_TASK
    FireGlass : QuestTrigger [] step=LEVEL_4_FIRE_GLASS_BRAKE" + Rows(@"
    Toilet_# : QuestTrigger [] step=LEVEL_4_OPEN_TOILET_#", 3) + @"
    WarehouseLight : QuestTrigger [] step=LEVEL_4_WAREHOUSE_LIGHT_ON
    Wallet : QuestTrigger [] step=LEVEL_4_WALLET_UNFREEZE
    WalletOpen : QuestTrigger [] step=LEVEL_4_WALLET_OPEN_TRIGGER
    SinkSiphon : QuestTrigger [] step=LEVEL_4_SINK_SIPHON_REMOVED
    IceMelt : QuestTrigger [] step=LEVEL_4_ICE_MELT_ANIM
    ExitDoor : QuestTrigger [] requireItem=LEVEL_4_EXIT_CARD step=LEVEL_COMPLETE
    Ventil : QuestRotateOnClick [ventil] rotationZ=90 completeStep=LEVEL_4_VENTIL_ROTATED allowRotateBack=false";

	static string Level4Tasks => @"
QuestTasks
  KitchenCircleTask []
    Spinners" + Rows(@"
      Circle_# [] sizeDelta=#00,#00 localEulerAngles=0,0,#0", 4) + @"
    SpinnerCenter [] sizeDelta=60,60
    DragArea [] sizeDelta=400,400
      Grip_1 anchoredPosition=40,0
      Grip_2 anchoredPosition=75,0
      Grip_3 anchoredPosition=125,0
      Grip_4 anchoredPosition=175,0
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_4_KITCHEN_CIRCLE
    CloseButton ""Close""
  SchemeTask []
    Chips
      Chip_1 : ChipItemUI [chip-line] requireItem=LEVEL_4_SCHEME_ITEM_1 leftChip=@Connector-begin_1 rightChip=@Chip_2
      Chip_2 : ChipItemUI [chip-line] requireItem=LEVEL_4_SCHEME_ITEM_2 leftChip=@Chip_1 rightChip=@Chip_3
      Chip_3 : ChipItemUI [chip-line] requireItem=LEVEL_4_SCHEME_ITEM_3 leftChip=@Chip_2 rightChip=@Chip_4
      Chip_4 : ChipItemUI [chip-line] requireItem=LEVEL_4_SCHEME_ITEM_4 leftChip=@Chip_3 rightChip=@Connector-end_2
    Connectors
      Connector-begin_1 : ChipItemUI [] rightChip=@Chip_1
      Connector-end_2 : ChipItemUI [] leftChip=@Chip_4
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_4_SCHEME_ITEM_1,LEVEL_4_SCHEME_ITEM_2,LEVEL_4_SCHEME_ITEM_3,LEVEL_4_SCHEME_ITEM_4
    CloseButton ""Close""
  ElevatorCodeTask []" + Code4 + @"
  PinCodeTask : PinCodeTaskUI [] correctCodes=1234" + Keyboard + @"
    ExitCard []
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_4_EXIT_CARD
    CloseButton ""Close""";
}
