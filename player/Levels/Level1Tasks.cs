// Level 1's task windows (Prefabs/Level_1/QuestTasks). The toolbox rings share one centre; a Grip_n under DragArea is
// a point on ring n where a drag starts. Letters for the door lock are sprites A..Z (index = letter - 'A').
public static partial class Scenes
{
	static string Level1Tasks => @"
QuestTasks
  ToolboxTask []
    Spinners
      Spinner_1 [] sizeDelta=200,200
      Spinner_2 [] sizeDelta=300,300
      Spinner_3 [] sizeDelta=400,400
      Spinner_4 [] sizeDelta=500,500
    SpinnerCenter sizeDelta=100,100" + RingGrips + @"
    CloseButton ""Close""
  SafeTask []" + Code4 + @"
  DoorLockTask []
    SpriteHolder : SpriteHolder spriteArray=A,B,C,D,E,F,G,H,I,J,K,L,M,N,O,P,Q,R,S,T,U,V,W,X,Y,Z
    Buttons
      Letter_1
      Letter_2
      Letter_3
      Letter_4
      Letter_5
      Letter_6
      Letter_7
      Letter_8
      Letter_9
    CloseButton ""Close""
  WireTask []
    Wires" + Rows(@"
      Wire_#
        WireNone []
        WireConnect []", 9) + @"
    OutDisplays" + Rows(@"
      Out_# """"
        RedBg []", 9) + @"
    InDisplay" + Rows(@"
      In_# """"
        RedBg []
        Connectors
          Port_1
          Port_2
          Port_3", 3) + @"
    CloseButton ""Close""";
}
