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
    SpinnerCenter sizeDelta=100,100
    DragArea [] sizeDelta=500,500
      Grip_1 anchoredPosition=75,0
      Grip_2 anchoredPosition=125,0
      Grip_3 anchoredPosition=175,0
      Grip_4 anchoredPosition=225,0
    CloseButton ""Close""
  SafeTask []
    Buttons
      Button_1 """"
      Button_2 """"
      Button_3 """"
      Button_4 """"
    CloseButton ""Close""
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
    Wires" + L12Rows(@"
      Wire_#
        WireNone []
        WireConnect []", 9) + @"
    OutDisplays" + L12Rows(@"
      Out_# """"
        RedBg []", 9) + @"
    InDisplay" + L12Rows(@"
      In_# """"
        RedBg []
        Connectors
          Port_1
          Port_2
          Port_3", 3) + @"
    CloseButton ""Close""";

	static string L12Rows(string lines, int n)
	{
		string text = "";
		for (int i = 1; i <= n; i++)
			text += lines.Replace("#", i.ToString());
		return text;
	}
}
