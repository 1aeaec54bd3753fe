// Level 6's prefabs: its game view (the views with the quest objects) and its task windows.
public static partial class Scenes
{
	// The room holds the items the puzzles use and a trigger per task step; the safe is a view gated by its lock,
	// and inside it the exit completes the level.
	const string Level6View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    Lockpick : QuestItem [lockpick] itemType=LEVEL_6_LOCKPICK
    ExpeditionPaper : QuestItem [expedition_paper] itemType=LEVEL_6_EXPEDITION_PAPER
    Persistence : QuestItem [persistence] itemType=LEVEL_6_PERSISTENCE
    SimCard : QuestItem [sim_card] itemType=LEVEL_6_SIM_CARD
    SecurityPaper : QuestItem [security_paper] itemType=LEVEL_6_SECURITY_PAPER
    SafeInner1 : QuestItem [safelock_inner_1] itemType=LEVEL_6_SAFELOCK_INNER_1
    SafeInner6 : QuestItem [safelock_inner_6] itemType=LEVEL_6_SAFELOCK_INNER_6
    SafeOuter5 : QuestItem [safelock_outer_5] itemType=LEVEL_6_SAFELOCK_OUTER_5
    SafeOuter10 : QuestItem [safelock_outer_10] itemType=LEVEL_6_SAFELOCK_OUTER_10
    DoorLock : QuestTrigger [door_lock] step=LEVEL_6_LOCK_PICK_TASK
    WallLock : QuestTrigger [wall_lock] step=LEVEL_6_WALL_LOCK_TASK
    Capsule : QuestTrigger [capsule] step=LEVEL_6_CAPSULE_TASK
    Casket : QuestTrigger [casket] step=LEVEL_6_SECRET_CASKET_TASK
    Commode : QuestTrigger [commode] step=LEVEL_6_COMMODE_LOCK_TASK
    Cable : QuestTrigger [cable] step=LEVEL_6_CABLE_PLUG
    Phone : QuestTrigger [phone] step=LEVEL_6_PHONE_TASK
    Safe : InteractiveType [safe]
      OpenButton []
      SafeInside : InteractiveType, QuestOpenView [safe_inside] isMain=true step=LEVEL_6_SAFE_LOCK_TASK
        Exit : QuestTrigger [exit] step=LEVEL_6_COMPLETED
      CloseButton []";

	/// <summary>
	/// Each array property lines up by index with its nodes. WallLockTask's upButtons, downButtons
	/// and textLabels at index i all sit in Column_(i+1), and PhoneTask's numberButtons at index i
	/// is Key_i, labelled i. The safe lock's rings pair with its click areas by count: eight inner
	/// pieces over eight inner slots, and twelve outer pieces over twelve outer slots, each set
	/// under a CircleLayout. A CapsuleSpinner's numberIndexes pick from Digits, so index 7 shows
	/// digit_7. LockPickTask and SecretCasketTask hold only a Close button here and take their
	/// panels and buttons from the constants below.
	/// </summary>
	const string Level6Tasks = @"
QuestTasks
  LockPickTask : LockPickTaskUI [lock_pick] lockPanelPrefab=Level6LockPanel lockPrefab=Level6LockPin
    CloseButton ""Close""
  SafeLockTask : SafeLockTaskUI [safe_lock] innerRing=@InnerRing outerRing=@OuterRing innerClickArea=@InnerSlots outerClickArea=@OuterSlots
    InnerRing : CircleLayout
      Piece_0 [inner_0]
      Piece_1 [inner_1]
      Piece_2 [inner_2]
      Piece_3 [inner_3]
      Piece_4 [inner_4]
      Piece_5 [inner_5]
      Piece_6 [inner_6]
      Piece_7 [inner_7]
    OuterRing : CircleLayout
      Piece_0 [outer_0]
      Piece_1 [outer_1]
      Piece_2 [outer_2]
      Piece_3 [outer_3]
      Piece_4 [outer_4]
      Piece_5 [outer_5]
      Piece_6 [outer_6]
      Piece_7 [outer_7]
      Piece_8 [outer_8]
      Piece_9 [outer_9]
      Piece_10 [outer_10]
      Piece_11 [outer_11]
    InnerSlots : CircleLayout
      Slot_0 []
      Slot_1 []
      Slot_2 []
      Slot_3 []
      Slot_4 []
      Slot_5 []
      Slot_6 []
      Slot_7 []
    OuterSlots : CircleLayout
      Slot_0 []
      Slot_1 []
      Slot_2 []
      Slot_3 []
      Slot_4 []
      Slot_5 []
      Slot_6 []
      Slot_7 []
      Slot_8 []
      Slot_9 []
      Slot_10 []
      Slot_11 []
    CloseButton ""Close""
  WallLockTask : WallLockTaskUI [wall_lock] upButtons=@Up_1,@Up_2,@Up_3,@Up_4,@Up_5,@Up_6 downButtons=@Down_1,@Down_2,@Down_3,@Down_4,@Down_5,@Down_6 textLabels=@Column_1,@Column_2,@Column_3,@Column_4,@Column_5,@Column_6
    Column_1 """"
      Up_1 : Button [up]
      Down_1 : Button [down]
    Column_2 """"
      Up_2 : Button [up]
      Down_2 : Button [down]
    Column_3 """"
      Up_3 : Button [up]
      Down_3 : Button [down]
    Column_4 """"
      Up_4 : Button [up]
      Down_4 : Button [down]
    Column_5 """"
      Up_5 : Button [up]
      Down_5 : Button [down]
    Column_6 """"
      Up_6 : Button [up]
      Down_6 : Button [down]
    CloseButton ""Close""
  CapsuleTask : CapsuleTaskUI [capsule]
    Digits : SpriteHolder spriteArray=digit_0,digit_1,digit_2,digit_3,digit_4,digit_5,digit_6,digit_7,digit_8,digit_9
    CodeSpinner_1 : CapsuleSpinner [] numberIndexes=0,1,2,3,4,5,6,7,8,9 imageHolder=@Digits sizeDelta=100,300
      HiddenPrevNumber []
      PrevNumber []
      CurrentNumber []
      NextNumber []
      HiddenNextNumber []
    CodeSpinner_2 : CapsuleSpinner [] numberIndexes=0,1,2,3,4,5,6,7,8,9 imageHolder=@Digits sizeDelta=100,300
      HiddenPrevNumber []
      PrevNumber []
      CurrentNumber []
      NextNumber []
      HiddenNextNumber []
    CodeSpinner_3 : CapsuleSpinner [] numberIndexes=0,1,2,3,4,5,6,7,8,9 imageHolder=@Digits sizeDelta=100,300
      HiddenPrevNumber []
      PrevNumber []
      CurrentNumber []
      NextNumber []
      HiddenNextNumber []
    CloseButton ""Close""
  SecretCasketTask : SecretCasketTaskUI [casket] casketPanelPrefab=Level6CasketPanel numberButtonPrefab=Level6CasketButton numberButtonSprites=digit_0,digit_1,digit_2,digit_3,digit_4,digit_5,digit_6,digit_7,digit_8,digit_9
    CloseButton ""Close""
  CommodeLockTask : CommodeLockTaskUI [commode_lock]
    Buttons
      Button_1 ""0""
      Button_2 ""0""
      Button_3 ""0""
      Button_4 ""0""
      Button_5 ""0""
      Button_6 ""0""
    CloseButton ""Close""
  PhoneTask : PhoneTaskUI [phone] screen=@Screen screenLabel=@ScreenLabel screens=phone_on,phone_sim,phone_sms numberButtons=@Key_0,@Key_1,@Key_2,@Key_3,@Key_4,@Key_5,@Key_6,@Key_7,@Key_8,@Key_9 callButton=@Call resetButton=@Reset enterButton=@Enter
    Screen []
      ScreenLabel """"
    Key_0 : Button ""0""
    Key_1 : Button ""1""
    Key_2 : Button ""2""
    Key_3 : Button ""3""
    Key_4 : Button ""4""
    Key_5 : Button ""5""
    Key_6 : Button ""6""
    Key_7 : Button ""7""
    Key_8 : Button ""8""
    Key_9 : Button ""9""
    Call : Button ""Call""
    Reset : Button ""Reset""
    Enter : Button ""Enter""
    CloseButton ""Close""";

	/// <summary>
	/// This is LockPickTask's lockPanelPrefab, a plain node named LockPanel with no component,
	/// sprite or text.
	/// </summary>
	const string Level6LockPanel = "LockPanel";
	/// <summary>
	/// This is LockPickTask's lockPrefab: each pin is a Button showing the pin sprite, so a pin can
	/// take a tap.
	/// </summary>
	const string Level6LockPin = "LockPin : Button [pin]";
	/// <summary>
	/// This is SecretCasketTask's casketPanelPrefab, a plain container node named CasketPanel.
	/// </summary>
	const string Level6CasketPanel = "CasketPanel";
	/// <summary>
	/// This is SecretCasketTask's numberButtonPrefab. It is a verbatim tree because it has two
	/// levels, and the indented Digit is a child of the CasketButton Button. Digit starts on
	/// digit_0, the first of the ten numberButtonSprites the window lists, so a new button shows 0
	/// before any sprite is set.
	/// </summary>
	const string Level6CasketButton = @"
CasketButton : Button []
  Digit [digit_0]";
}
