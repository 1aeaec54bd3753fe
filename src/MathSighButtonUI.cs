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
				case 0:
					return "+";
				case 1:
					return  "-";
				case 2:
					return "*";
				case 3:
					return "/";
				default:
					return " ";
			}
		} 
	}
}
