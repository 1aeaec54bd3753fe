// Level 2's prefabs: its game view (the views with the quest objects), its task windows and its sounds.
// Each door lock takes its own key, and any key used consumes all five; the cupboard opens with its key and the oil. A math number's value is its sprite's name.
public static partial class Scenes
{
	/// <summary>
	/// This is a =&gt; property rather than a const because Rows is a method call, and a constant
	/// may only concatenate constants, so the string is rebuilt on each read. The DoorKey_# and
	/// DoorLock_# templates both use LEVEL_2_DOOR_KEY_#, so each lock's requireItem names the key
	/// item with its own number. BookShelf's bookToggles name Book_1 to Book_5, the ToggleUI
	/// children made by its own template.
	/// </summary>
	static string Level2View => @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true" + Rows(@"
    DoorKey_# : QuestItem itemType=LEVEL_2_DOOR_KEY_#", 5) + Rows(@"
    PaperScrap_# : QuestItem itemType=LEVEL_2_PAPER_SCRAP_#", 4) + @"
    SurgeryKeyCard : QuestItem itemType=LEVEL_2_SURGERY_KEY_CARD
    CupboardHandle : QuestItem itemType=LEVEL_2_CUPBOARD_HANDLE
    ShapesPaper : QuestItem itemType=LEVEL_2_SHAPES_PAPER
    Oil : QuestItem itemType=LEVEL_2_OIL
    CupboardKey : QuestItem itemType=LEVEL_2_CUPBOARD_KEY
    Ladder : QuestItem itemType=LEVEL_2_LADDER
    ElevatorCard : QuestItem itemType=LEVEL_2_ELEVATOR_CARD
    DrillEmpty : QuestItem itemType=LEVEL_2_DRILL_EMPTY
    Auger : QuestItem itemType=LEVEL_2_AUGER
    Battery : QuestItem itemType=LEVEL_2_BATTERY
    SurvivePaper : QuestItem itemType=LEVEL_2_SURVIVE_PAPER" + Rows(@"
    DoorLock_# : QuestTrigger requireItem=LEVEL_2_DOOR_KEY_# messageType=1", 5) + @"
    BookShelf : BookShelfCodeObject bookToggles=@Book_1,@Book_2,@Book_3,@Book_4,@Book_5" + Rows(@"
      Book_# : ToggleUI", 5) + @"
    Secret_0 : SecretToggleUI
    Secret_1 : SecretToggleUI
    DigitalCode : QuestTrigger step=LEVEL_2_DIGITAL_CODE_TASK
    SurgerySafe : QuestTrigger step=LEVEL_2_SURGERY_SAFE
    ResultInsert : QuestTrigger step=LEVEL_2_VALUE_RESULT
    MathBoard : QuestTrigger step=LEVEL_2_EXPRESSION_RESULT
    CupboardLock : QuestTrigger requireItem=LEVEL_2_CUPBOARD_KEY messageType=1
    CupboardHinges : QuestTrigger requireItem=LEVEL_2_OIL messageType=1
    Exit : QuestTrigger requireItem=LEVEL_2_ELEVATOR_CARD step=LEVEL_COMPLETE messageType=1";

	/// <summary>
	/// Each Sign_1 is a SpriteHolder over plus, minus, multiply and divide in that order. For
	/// example, index 2 on both sides shows 6 multiply 2 and 4 multiply 3, each 12. Number_1,
	/// Sign_1 and Number_2 repeat under LeftPart and RightPart, so each name is unique only within
	/// its part.
	/// </summary>
	static string Level2Tasks => @"
QuestTasks
  DigitalCode []
    Toggles" + Rows(@"
      Toggle_#", 24) + @"
    DoneButton """"
    CloseButton ""Close""
  SurgerySafe []
    SpriteHolder : SpriteHolder spriteArray=shape_0,shape_1,shape_2,shape_3
    Buttons" + Rows(@"
      Button_#", 9) + @"
    CloseButton ""Close""
  ResultInsertTask []
    Buttons" + Rows(@"
      Button_# """"", 3) + @"
    CloseButton ""Close""
  MathTask []
    LeftPart
      Number_1 [6-number]
      Sign_1 : SpriteHolder [] spriteArray=plus,minus,multiply,divide
      Number_2 [2-number]
    RightPart
      Number_1 [4-number]
      Sign_1 : SpriteHolder [] spriteArray=plus,minus,multiply,divide
      Number_2 [3-number]
    CloseButton ""Close""";

	/// <summary>
	/// This level's sound prefab is one AudioHolder whose clips list holds the single clip
	/// metal_lock_open.
	/// </summary>
	const string Level2Sounds = @"
Sounds : AudioHolder clips=metal_lock_open";
}
