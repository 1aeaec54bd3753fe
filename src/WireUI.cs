/*
 * A wire graphic with a plugged and an unplugged image. Connect moves the plugged image onto a
 * port's position, and Disconnect frees that port so an input display can reuse the slot.
 */
using UnityEngine;

public class WireUI : ClipUI
{
	private int _index;

	private ImageUI connectedImage;

	private ImageUI disconnectedImage;

	private ConnectPortUI port;

	protected override void OnInit()
	{
		base.OnInit();
		// The index after the first underscore in the name pairs this wire with the output toggle
		// of the same index.
		_index = int.Parse(base.name.Split('_')[1]);
		Disconnect();
	}

	protected override ChildrenParseResult OnChildParse(Transform child, int index)
	{
		if (child.name == "WireNone")
		{
			disconnectedImage = ClipUI.AddComponent<ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		}
		if (child.name == "WireConnect")
		{
			connectedImage = ClipUI.AddComponent<ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		}
		return base.OnChildParse(child, index);
	}

	public int index
	{
		get
		{
			return _index;
		}
	}

	public void Connect(ConnectPortUI port)
	{
		this.port = port;
		connectedImage.transform.position = port.transform.position;
		connectedImage.visible = true;
		disconnectedImage.visible = false;
	}

	public void Disconnect()
	{
		if (port != null)
		{
			port.DisconnectWire();
			port = null;
		}
		connectedImage.visible = false;
		disconnectedImage.visible = true;
	}
}
