/*
 * Wrappers over an Image added on first use: ImageUI exposes sprite, color, alpha and enabled
 * state. IndexImageUI adds an index taken from NameIndex of its name at PreInit, and
 * LockImageScreen adds nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageUI : ClipUI
{
	private Image _image;

	public Image image
	{
		get
		{
			if (_image == null)
			{
				_image = AddComponent<Image>(transform);
			}
			return _image;
		}
	}

	public Sprite sprite
	{
		get
		{
			return image.sprite;
		}
		set
		{
			image.sprite = value;
		}
	}

	public Color color
	{
		get
		{
			return image.color;
		}
		set
		{
			image.color = value;
		}
	}

	public float alpha
	{
		set
		{
			// Only the alpha channel changes; the red, green and blue values are kept.
			Color c = image.color;
			c.a = value;
			image.color = c;
		}
	}

	public bool isImageActive
	{
		get
		{
			return image.enabled;
		}
		set
		{
			image.enabled = value;
		}
	}

	public void SetNativeSize()
	{
		image.SetNativeSize();
	}
}

public class IndexImageUI : ImageUI
{
	private int _index;

	protected override void PreInit()
	{
		base.PreInit();
		_index = NameIndex(name);
	}

	public int index
	{
		get
		{
			return _index;
		}
	}
}

public class LockImageScreen : ImageUI
{
}
