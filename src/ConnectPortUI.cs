/*
 * Records which wire occupies this port; a null wire means the port is free.
 */
using UnityEngine;

public class ConnectPortUI : ClipUI
{
	private WireUI connectedWire;

	public bool isConnected
	{
		get
		{
			return connectedWire != null;
		}
	}

	public void ConnectWire(WireUI wire)
	{
		connectedWire = wire;
	}

	public void DisconnectWire()
	{
		connectedWire = null;
	}
}
