/*
 * Displays one digit of the stored safe code as a sprite. On init it reads its position from the
 * number after the underscore in its object name, shows the matching digit and registers itself
 * with GameUI. SelectSprite can be called again later to redraw the digit.
 */
using UnityEngine;

public class SafeCodeItem : ClipUI
{
	private int _index;
	private SpriteHolder spriteHolder;
    private ImageUI spriteImage;
	
	void Start()
	{
		Init();
	}
	
	protected override void OnInit()
	{
		base.OnInit();

        spriteImage = AddComponent<ImageUI>(transform);
		spriteHolder = GetComponent<SpriteHolder>();
		// A name without an underscore, or with a non-number after it, makes this line throw.
		_index = int.Parse (name.Split('_')[1]);

		SelectSprite();

		GameUI.AddWallCodeItem(this);
	}
	
	public int index
	{
		get
		{
			return _index;
		}
	}
	
	protected override void OnObjectDestroy()
	{
        if (spriteHolder != null)
		{
			spriteHolder.ClearList();
		}

        if (spriteImage != null)
		{
            spriteImage.sprite = null;
		}
		base.OnObjectDestroy();
	}
	
	public void SelectSprite()
	{
		// Positions are one-based, so the object whose name ends in _1 shows the first character
		// of safeCode. That digit, for example 7, then selects spriteArray[7].
		int digit = Utils.CharToNumber(ClientDataVo.userData.safeCode[_index - 1]);

        spriteImage.sprite = spriteHolder.spriteArray[digit];
	}
}
