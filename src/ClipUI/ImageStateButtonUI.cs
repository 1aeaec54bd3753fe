/// <summary>
/// Cycles a button through a SpriteHolder's sprites. Each click advances currentValue, then runs
/// the base click handling. Every change of currentValue redraws an ImageUI added in OnInit. Reset
/// goes back to defImageIndex, which is zero unless set. A value outside the sprite array leaves
/// the previous sprite showing.
/// </summary>
public class ImageStateButtonUI : ButtonUI
{
	protected int _currentValue;
	protected int _index;
	protected SpriteHolder _spriteHolder;
	protected ImageUI enabledBg;

	private int _defImageIndex;

	protected override void PreInit()
	{
		base.PreInit();
		_index = NameIndex(name);
		_spriteHolder = GetComponent<SpriteHolder>();
	}

	protected override void OnInit()
	{
		base.OnInit();
		enabledBg = AddComponent<ImageUI>(transform);
		UpdateSprite();
	}

	protected override void OnButtonClick()
	{
		IncreaseValue();
		base.OnButtonClick();
	}

	protected virtual void IncreaseValue()
	{
		// With three sprites, value 2 wraps to 0.
		currentValue = (_currentValue + 1) % _spriteHolder.spriteArray.Length;
	}

	protected virtual void UpdateSprite()
	{
		if (enabledBg != null && _spriteHolder != null && _currentValue >= 0 && _currentValue < _spriteHolder.spriteArray.Length)
		{
			enabledBg.sprite = _spriteHolder.spriteArray[_currentValue];
		}
	}

	public virtual void Reset()
	{
		currentValue = _defImageIndex;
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
			UpdateSprite();
		}
	}

	public int defImageIndex
	{
		set
		{
			_defImageIndex = value;
		}
	}

	public SpriteHolder spriteHolder
	{
		set
		{
			_spriteHolder = value;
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
