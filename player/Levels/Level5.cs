// Level 5's prefabs: its game view (the views with the quest objects) and its task windows.
public static partial class Scenes
{
	/// <summary>
	/// The items carry no sprite, and each of the twelve step triggers from PathRiddle to BladesBox
	/// names a window of Level5Tasks by its stem, such as PathRiddle and PathRiddleTask. Generator
	/// and LabCooling are gated only by an item, with no step. ExitDoor needs the radio and
	/// completes LEVEL_5_COMPLETED, not the LEVEL_COMPLETE step that levels 2 to 4 use, so any code
	/// waiting for the end of this level must look for that step.
	/// </summary>
	const string Level5View = @"
GameView : InteractiveType []
  Room : InteractiveType [room] isMain=true
    PhotopaperPrinted : QuestItem [] itemType=LEVEL_5_LAB_PHOTOPAPER_PRINTED
    Jerrycan : QuestItem [] itemType=LEVEL_5_BARRELS_JERRYCAN
    BarrelsPipe : QuestItem [] itemType=LEVEL_5_BARRELS_PIPE
    SwitchboardPaper : QuestItem [] itemType=LEVEL_5_SWITCHBOARD_PAPER
    IodineHelpPaper : QuestItem [] itemType=LEVEL_5_BEDROOM_IODINE_HELP_PAPER
    PcRoomPaper : QuestItem [] itemType=LEVEL_5_PC_ROOM_PAPER
    PiPaper : QuestItem [] itemType=LEVEL_5_BARRELS_PI_PAPER
    ToggleItem : QuestItem [] itemType=LEVEL_5_BEDROOM_TOGGLE
    Radio : QuestItem [] itemType=LEVEL_5_LAST_DOOR_RADIO
    PipePaper : QuestItem [] itemType=LEVEL_5_LAB_PIPE_PAPER
    UvLamp : QuestItem [] itemType=LEVEL_5_TECH_ROOM_UV_LAMP
    PathRiddle : QuestTrigger [] step=LEVEL_5_PATH_RIDDLE_TASK
    Generator : QuestTrigger [] requireItem=LEVEL_5_BARRELS_JERRYCAN
    LabCooling : QuestTrigger [] requireItem=LEVEL_5_BARRELS_PIPE
    PowerGenerator : QuestTrigger [] step=LEVEL_5_POWER_GENERATOR_TASK
    BedroomSafe : QuestTrigger [] step=LEVEL_5_BEDROOM_SAFE_TASK
    Switchboard : QuestTrigger [] step=LEVEL_5_SWITCHBOARD_TASK
    BedroomCabinet : QuestTrigger [] step=LEVEL_5_BEDROOM_CABINET_TASK
    EncryptionDots : QuestTrigger [] step=LEVEL_5_ENCRYPTION_DOTS_TASK
    ComputerMap : QuestTrigger [] step=LEVEL_5_COMPUTER_MAP_TASK
    EncryptionRubics : QuestTrigger [] step=LEVEL_5_ENCRYPTION_RUBICS_TASK
    EncryptionPassword : QuestTrigger [] step=LEVEL_5_ENCRYPTION_PASSWORD_TASK
    LabMirror : QuestTrigger [] step=LEVEL_5_LAB_MIRROR_TASK
    LabCabinet : QuestTrigger [] step=LEVEL_5_LAB_CABINET_TASK
    BladesBox : QuestTrigger [] step=LEVEL_5_BLADES_BOX_TASK
    ExitDoor : QuestTrigger [] requireItem=LEVEL_5_LAST_DOOR_RADIO step=LEVEL_5_COMPLETED";

	const string Level5Tasks = @"
QuestTasks
  PathRiddleTask : PathRiddleTaskUI [] correctCode=R2D2
    Display
      InputLabel """"
      ActiveBg []
    NumberButtons
      Key_0 ""D""
      Key_1 ""3""
      Key_2 ""B""
      Key_3 ""I""
      Key_4 ""8""
      Key_5 ""5""
      Key_6 ""Z""
      Key_7 ""9""
      Key_8 ""R""
      Key_9 ""U""
      Key_10 ""F""
      Key_11 ""A""
      Key_12 ""J""
      Key_13 ""0""
      Key_14 ""1""
      Key_15 ""M""
      Key_16 ""Q""
      Key_17 ""G""
      Key_18 ""2""
      Key_19 ""Y""
      Key_20 ""6""
      Key_21 ""7""
      Key_22 ""S""
    ClearButton ""Clear""
    EnterButton ""Enter""
    CloseButton ""Close""
  PowerGeneratorTask []
    Spinners
      Dial_1 []
      Dial_2 []
      Dial_3 []
      Dial_4 []
    CloseButton ""Close""
  BedroomSafeTask []
    Spinner []
    EnterButton ""Enter""
    CloseButton ""Close""
  SwitchboardTask : SwitchboardTaskUI [] toggleBlocks=@Block_0,@Block_1
    Lights
      Light_0 []
      Light_1 []
      Light_2 []
      Light_3 []
    Toggles
      Toggle_0
        Block_0 []
      Toggle_1
        Block_1 []
    MetalPlate []
      Locks
        Lock_0
        Lock_1
        Lock_2
        Lock_3
        Lock_4
        Lock_5
        Lock_6
        Lock_7
        Lock_8
        Lock_9
        Lock_10
        Lock_11
    ItemRequireScreen : ItemRequreLockUI [] requireItems=LEVEL_5_BEDROOM_TOGGLE
    CloseButton ""Close""
  BedroomCabinetTask []" + Code4 + @"
  EncryptionDotsTask : EncryptionDotsTaskUI [] levelPrefab=L5Round limitCellPrefab=L5Limit horizontalParentPrefab=L5RowLimits verticalParentPrefab=L5ColumnLimits
    Dots
      Dot_0
      Dot_1
      Dot_2
      Dot_3
      Dot_4
      Dot_5
      Dot_6
      Dot_7
      Dot_8
      Dot_9
      Dot_10
      Dot_11
      Dot_12
      Dot_13
      Dot_14
      Dot_15
      Dot_16
      Dot_17
      Dot_18
      Dot_19
      Dot_20
      Dot_21
      Dot_22
      Dot_23
      Dot_24
      Dot_25
      Dot_26
      Dot_27
      Dot_28
      Dot_29
      Dot_30
      Dot_31
      Dot_32
      Dot_33
      Dot_34
    CloseButton ""Close""
  ComputerMapTask : ComputerMapTaskUI [] doorBlocks=@DoorBlock_0,@DoorBlock_1,@DoorBlock_2,@DoorBlock_3 message=@Message messageText=@MessageText
    Locks
      Lock_0 ""Bedroom""
      Lock_1 ""Tech room""
      Lock_2 ""Lab""
      Lock_3 ""Exit""
    DoorBlocks
      DoorBlock_0 []
      DoorBlock_1 []
      DoorBlock_2 []
      DoorBlock_3 []
    DoorTriggers
      DoorTrigger_0 []
      DoorTrigger_1 []
      DoorTrigger_2 []
      DoorTrigger_3 []
    HighTempAlert []
    BedRoomAccessDenied []
    TechRoomAccessDenied []
    LabAccessDenied []
    MapExitAccessDenied []
    Message []
      MessageText """"
    CloseButton ""Close""
  EncryptionRubicsTask : EncryptionRubicsTaskUI [] upperSquare=@Upper leftSquare=@Left centralSquare=@Central rightSquare=@Right bottomSquare=@Bottom
    Upper : BigSquare upperLeft=@Upper/UL upperRight=@Upper/UR bottomRight=@Upper/BR bottomLeft=@Upper/BL
      UL [lit]
      UR [lit]
      BR [lit]
      BL [lit]
    Left : BigSquare upperLeft=@Left/UL upperRight=@Left/UR bottomRight=@Left/BR bottomLeft=@Left/BL
      UL [lit]
      UR [lit]
      BR [lit]
      BL [lit]
    Central : BigSquare upperLeft=@Central/UL upperRight=@Central/UR bottomRight=@Central/BR bottomLeft=@Central/BL
      UL [lit]
      UR [lit] enabled=false
      BR [lit] enabled=false
      BL [lit] enabled=false
    Right : BigSquare upperLeft=@Right/UL upperRight=@Right/UR bottomRight=@Right/BR bottomLeft=@Right/BL
      UL [lit] enabled=false
      UR [lit] enabled=false
      BR [lit] enabled=false
      BL [lit] enabled=false
    Bottom : BigSquare upperLeft=@Bottom/UL upperRight=@Bottom/UR bottomRight=@Bottom/BR bottomLeft=@Bottom/BL
      UL [lit] enabled=false
      UR [lit]
      BR [lit]
      BL [lit]
    Arrows
      RightBigCorner : Button onClick=@EncryptionRubicsTask.OnRightBigCornerArrow
      LeftBigCorner : Button onClick=@EncryptionRubicsTask.OnLeftBigCornerArrow
      RightSmallCorner : Button onClick=@EncryptionRubicsTask.OnRightSmallCornerArrow
      LeftSmallCorner : Button onClick=@EncryptionRubicsTask.OnLeftSmallCornerArrow
      UpperRightSimple : Button onClick=@EncryptionRubicsTask.OnUpperRightSimpleArrow
      UpperLeftSimple : Button onClick=@EncryptionRubicsTask.OnUpperLeftSimpleArrow
      BottomRightSimple : Button onClick=@EncryptionRubicsTask.OnBottomRightSimpleArrow
      BottomLeftSimple : Button onClick=@EncryptionRubicsTask.OnBottomLeftSimpleArrow
      UpRightSimple : Button onClick=@EncryptionRubicsTask.OnUpRightSimpleArrow
      UpLeftSimple : Button onClick=@EncryptionRubicsTask.OnUpLeftSimpleArrow
      DownRightSimple : Button onClick=@EncryptionRubicsTask.OnDownRightSimpleArrow
      DownLeftSimple : Button onClick=@EncryptionRubicsTask.OnDownLeftSimpleArrow
    CloseButton ""Close""
  LabMirrorTask : LabMirrorTaskUI [] mirrorNormal=@MirrorNormal mirrorBroken=@MirrorBroken lightPanelPrefab=L5Lights lightPrefab=L5Light
    MirrorNormal : Button [mirror] onClick=@LabMirrorTask.OnMirrorNormal
    MirrorBroken : Button [mirror_cracked] onClick=@LabMirrorTask.OnMirrorBroken
    CloseButton ""Close""
  LabCabinetTask : LabCabinetTaskUI [cabinet] buttonsPanelPrefab=L5Keys buttonPrefab=L5Key background=@LabCabinetTask ultraVioletBG=cabinet_uv uvButtonImages=uv_key_0,uv_key_1,uv_key_2,uv_key_3,uv_key_4,uv_key_5,uv_key_6,uv_key_7,uv_key_8,uv_key_9
    CloseButton ""Close""
  EncryptionPasswordTask : EncryptionPasswordTaskUI [] lightCellPrefab=L5Cell attemptsPrefab=L5Attempts numberButtonPrefab=L5Number numberButtonsParentPrefab=L5Numbers horizontalParentPrefab=L5Rows verticalParentPrefab=L5Columns enterButton=@EncryptionPasswordTask/EnterButton
    EnterButton : Button ""Enter"" onClick=@EncryptionPasswordTask.OnEnterButtonClick
    CloseButton ""Close""
  BladesBoxTask []" + Code4;

	/// <summary>
	/// These are bare container nodes, each a single name with no component, sprite or text.
	/// L5Lights is LabMirrorTask's lightPanelPrefab and L5Keys is LabCabinetTask's
	/// buttonsPanelPrefab. L5Numbers, L5Rows and L5Columns are EncryptionPasswordTask's
	/// number-button parent and its horizontal and vertical parents. These are regular strings, so
	/// they must stay on one line; multi-node prefabs need the verbatim form.
	/// </summary>
	const string L5Lights = "Lights", L5Keys = "Keys", L5Numbers = "Numbers", L5Rows = "RowLights", L5Columns = "ColumnLights";
	/// <summary>
	/// These are the repeated pieces: a ToggleUI Light for LabMirrorTask, a Button Key with the key
	/// sprite for LabCabinetTask, and a Cell with the light sprite plus an Attempts text for
	/// EncryptionPasswordTask. In a regular string \"\" yields the same two quote characters that a
	/// verbatim tree writes as doubled quotes, so Attempts here reads like an empty-text node in
	/// the trees above.
	/// </summary>
	const string L5Light = "Light : ToggleUI []", L5Key = "Key : Button [key]", L5Cell = "Cell [light]", L5Attempts = "Attempts \"\"";
	/// <summary>
	/// L5Number is EncryptionPasswordTask's number button, a Button whose text starts as 0.
	/// L5Round, L5Limit, L5RowLimits and L5ColumnLimits serve EncryptionDotsTask. Both windows have
	/// horizontalParentPrefab and verticalParentPrefab properties, but with different constants:
	/// L5Rows and L5Columns in the password window, and L5RowLimits and L5ColumnLimits here.
	/// Swapping them would put the wrong container names into a window.
	/// </summary>
	const string L5Number = "Number : Button \"0\"", L5Round = "Round \"\"", L5Limit = "Limit \"\"", L5RowLimits = "RowLimits", L5ColumnLimits = "ColumnLimits";
}
