// Level 1's prefabs: its game view (the views with the quest objects); the task windows are in Level1Tasks.cs.
// Views left to right: Altar, Room (main), Door. The tutorial runs in the phone cupboard: hairpin, drawer, paper knife.
public static partial class Scenes
{
	/// <summary>
	/// Items open one another through requireItem: the hairpin opens DrawerOpen with the paper
	/// knife, the knife opens EnvelopeOpen with the door handle, the handle opens ClosetOpen with
	/// the plunger, and the plunger at Sink unlocks LEVEL_1_DOOR_KEY, which ChestOpen needs for the
	/// four mirror fragments, each matched by itemType to one Mirror slot. Toolbox's step
	/// LEVEL_1_STEP_TOOLBOX gates ToolboxOpen with the screwdriver and wire. The screwdriver opens
	/// the fusebox, and the wire on Wires completes LEVEL_1_STEP_WIRE_CONNECT, the stepToActivate
	/// of LockerKey, whose key opens the locker. DarkCorner and Lit take LEVEL_1_FLASHLIGHT_ON,
	/// while the locker holds LEVEL_1_FLASHLIGHT_OFF.
	/// </summary>
	const string Level1View = @"
GameView : InteractiveType []
  PhoneTimer : PhoneTimer phoneRingSound=phone_ring
  Altar : InteractiveType [altar] isView=true
    Inscription : QuestScreenText text=level_name_1
    Chest : InteractiveType
      OpenButton [chest]
      ChestOpen : InteractiveType, QuestOpenView [chest_open] isMain=true requireItem=LEVEL_1_DOOR_KEY
        Fragment_1 : QuestItem [fragment_1] itemType=LEVEL_1_MIRROR_FRAGMENT_1
        Fragment_2 : QuestItem [fragment_2] itemType=LEVEL_1_MIRROR_FRAGMENT_2
        Fragment_3 : QuestItem [fragment_3] itemType=LEVEL_1_MIRROR_FRAGMENT_3
        Fragment_4 : QuestItem [fragment_4] itemType=LEVEL_1_MIRROR_FRAGMENT_4
      CloseButton []
    Mirror_1 : QuestPlacedItem [mirror_1] itemType=LEVEL_1_MIRROR_FRAGMENT_1 messageType=0
    Mirror_2 : QuestPlacedItem [mirror_2] itemType=LEVEL_1_MIRROR_FRAGMENT_2 messageType=0
    Mirror_3 : QuestPlacedItem [mirror_3] itemType=LEVEL_1_MIRROR_FRAGMENT_3 messageType=0
    Mirror_4 : QuestPlacedItem [mirror_4] itemType=LEVEL_1_MIRROR_FRAGMENT_4 messageType=0
    Toolbox : QuestTrigger [toolbox] step=LEVEL_1_STEP_TOOLBOX
    ToolboxOpen : QuestViewPlacedItem [toolbox_open] questType=LEVEL_1_STEP_TOOLBOX
      Screwdriver : QuestItem [screwdriver] itemType=LEVEL_1_SCREWDRIVER
      Wire : QuestItem [wire] itemType=LEVEL_1_WIRE
    Fusebox : InteractiveType
      OpenButton [fusebox]
      FuseboxOpen : InteractiveType, QuestOpenView [fusebox_open] isMain=true requireItem=LEVEL_1_SCREWDRIVER
        Wires : QuestTrigger [wires] requireItem=LEVEL_1_WIRE step=LEVEL_1_STEP_WIRE_CONNECT messageType=0
      CloseButton []
  Room : InteractiveType, TutorialTipPosition [room] isMain=true step=CUPBOARD_CLICK targetItem=@PhoneCupboard
    Clock : TimerUI """"
    PhoneCupboard : InteractiveType
      OpenButton [phone_cupboard]
      Cupboard : InteractiveType, TutorialTipPosition [cupboard] isMain=true step=PICK_HAIRPIN targetItem=@HairPin
        HairPin : QuestItem, TutorialTipPosition [hair_pin] itemType=LEVEL_1_HAIR_PIN step=SELECT_HAIRPIN
        Drawer : InteractiveType, TutorialTipPosition step=CUPBOARD_UNLOCK targetItem=@Drawer
          OpenButton [drawer]
          DrawerOpen : InteractiveType, QuestOpenView [drawer_open] isMain=true requireItem=LEVEL_1_HAIR_PIN
            PaperKnife : QuestItem, TutorialTipPosition [paper_knife] itemType=LEVEL_1_PAPER_KNIFE step=PICK_PAPER_KNIFE
          CloseButton []
        Phone : InteractiveType
          OpenButton [phone]
          PhoneView : InteractiveType, PhoneInteractive [phone_view] isMain=true phoneRingSound=phone_ring phonePickSound=phone_pick
          CloseButton []
      CloseButton []
    Envelope : InteractiveType
      OpenButton [envelope]
      EnvelopeOpen : InteractiveType, QuestOpenView [envelope_open] isMain=true requireItem=LEVEL_1_PAPER_KNIFE
        DoorHandle : QuestItem [door_handle] itemType=LEVEL_1_DOOR_HANDLE
      CloseButton []
    Closet : InteractiveType
      OpenButton [closet]
      ClosetOpen : InteractiveType, QuestOpenView [closet_open] isMain=true requireItem=LEVEL_1_DOOR_HANDLE
        Plunger : QuestItem [plunger] itemType=LEVEL_1_PLUNGER
        Battery : QuestItem [battery] itemType=LEVEL_1_BATTERY
        AxeHandle : QuestItem [axe_handle] itemType=LEVEL_1_AXE_HANDLE
      CloseButton []
    Sink : QuestTrigger [sink] requireItem=LEVEL_1_PLUNGER unlockItems=LEVEL_1_DOOR_KEY messageType=0
    Bench : MessageActivator [bench] messageType=1
    LockerKey : QuestItemActivator [locker_key] itemType=LEVEL_1_LOCKER_KEY stepToActivate=LEVEL_1_STEP_WIRE_CONNECT
    Locker : InteractiveType
      OpenButton [locker]
      LockerOpen : InteractiveType, QuestOpenView [locker_open] isMain=true requireItem=LEVEL_1_LOCKER_KEY
        Flashlight : QuestItem [flashlight] itemType=LEVEL_1_FLASHLIGHT_OFF
        AxeBlade : QuestItem [axe_blade] itemType=LEVEL_1_AXE_BLADE
      CloseButton []
  Door : InteractiveType viewImage=door isView=true
    DarkCorner : QuestTrigger [dark_corner] requireItem=LEVEL_1_FLASHLIGHT_ON messageType=0
    Lit : QuestViewPlacedItem itemType=LEVEL_1_FLASHLIGHT_ON
      SafeCode_1 : SpriteHolder, SafeCodeItem [] spriteArray=0,1,2,3,4,5,6,7,8,9
      SafeCode_2 : SpriteHolder, SafeCodeItem [] spriteArray=0,1,2,3,4,5,6,7,8,9
      SafeCode_3 : SpriteHolder, SafeCodeItem [] spriteArray=0,1,2,3,4,5,6,7,8,9
      SafeCode_4 : SpriteHolder, SafeCodeItem [] spriteArray=0,1,2,3,4,5,6,7,8,9
    Boards : QuestTrigger [boards] requireItem=LEVEL_1_AXE messageType=0
    Safe : InteractiveType
      OpenButton [safe]
      SafeOpen : InteractiveType, QuestOpenView [safe_open] isMain=true step=LEVEL_1_STEP_SAFE
        PasswordPaper : QuestItem [password_paper] itemType=LEVEL_1_PASSWORD_PAPER
      CloseButton []
    ExitDoor : InteractiveType
      OpenButton [door_lock]
      DoorOpen : InteractiveType, QuestOpenView [door_open] isMain=true step=LEVEL_1_STEP_FINAL_TASK
        Exit : QuestAnimationTrigger animationName=door_open animationStep=LEVEL_COMPLETE
          Animation : AnimationClipUI [] length=2
      CloseButton []";
}
