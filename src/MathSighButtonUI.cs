/// <summary>
/// Turns the button's current state index into an operator character for expression strings, or a
/// space for any unknown state.
/// </summary>
public class MathSighButtonUI : ImageStateButtonUI
{
	protected override void OnInit()
	{
		base.OnInit();
	}

	public string signString
	{ 
		get 
		{
			switch (currentValue)
			{
				case (int)MathSignType.PLUS:
					return "+";
				case (int)MathSignType.MINUS:
					return  "-";
				case (int)MathSignType.MULTIPLY:
					return "*";
				case (int)MathSignType.DIVISION:
					return "/";
				default:
					return " ";
			}
		} 
	}
}
