/// <summary>
/// Takes its value from the sprite name's text before the first '-'; stays 0 without a sprite.
/// </summary>
public class MathNumberUI : ImageUI
{
	private int _numberValue;

	protected override void OnInit()
	{
		base.OnInit();

		if (sprite != null)
		{
			_numberValue = int.Parse(sprite.name.Split('-')[0]);
		}
	}

	public int numberValue { get { return _numberValue; } }
}
