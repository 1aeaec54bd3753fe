/// <summary>
/// Each click steps currentValue up by one before the base click handling, wrapping from maxValue
/// or above back to minValue. The label shows the number, or with asciiNumbers the character of
/// that code, so 65 shows A.
/// </summary>
public class NumberButtonUI : ButtonUI
{
	public bool asciiNumbers;
	public int minValue;
	public int maxValue = 9;

	private int _index;
	private int _currentValue;

	protected override void PreInit()
	{
		base.PreInit();
		_index = NameIndex(name);
	}

	protected override void OnButtonClick()
	{
		currentValue = _currentValue >= maxValue ? minValue : _currentValue + 1;
		base.OnButtonClick();
	}

	public int currentValue
	{
		get
		{
			return _currentValue;
		}
		set
		{
			_currentValue = value;
			label = asciiNumbers ? ((char)value).ToString() : value.ToString();
		}
	}

	public int index
	{
		get
		{
			return _index;
		}
	}
}
