/*
 * A tile in a circuit puzzle. Ordinary chips rotate 90 degrees per click, while connectors are
 * fixed path ends. Each piece stores its open sides in unrotated form, and fixedConnection maps
 * them through the current rotation. A trace starts at a begin connector and goes out through its
 * side to the neighbour there, which must have a rotated open side opposite that side. The
 * neighbour then either ends the trace at a non-begin connector or forwards it out of its other
 * open side. Neighbours are linked through the four public chip references.
 */
using UnityEngine;

public class ChipItemUI : IndexImageUI {

    public QuestItemType requireItem = QuestItemType.NONE;
	public ChipItemUI leftChip, topChip, rightChip, bottomChip;

	private bool _isConnector;
	private bool _isBegin;
	private bool isLine;
	private ClickListener clickListener;
	private float initRotationZ;
	private ConnectionZone[] connectionZones;
	public System.Action rotateCallback;
	
	protected override void OnInit() {
		base.OnInit ();
		
		initRotationZ = this.transform.localRotation.eulerAngles.z;
		
		// The object name alone decides whether this is a connector or a rotatable chip, and only
		// chips get a click listener.
		_isConnector = name.StartsWith("Connector-");
		
		GetConnectionZones();
		
		if(isConnector) {
			_isBegin = name.StartsWith("Connector-begin");
		} else {
			clickListener = ClipUI.AddComponent<ClickListener>(transform);
			clickListener.clickCallback = OnChipClick;
		}
		
		visible = true;
	}
	
	private void GetConnectionZones() {
		// A connector's single side is taken from the first neighbour reference that is set,
		// checked in the order left, top, right, bottom.
		if(isConnector) {
			connectionZones = new ConnectionZone[1];
			if(this.leftChip != null) {
				connectionZones[0] = ConnectionZone.LEFT;
			} else if(this.topChip != null) {
				connectionZones[0] = ConnectionZone.TOP;
			} else if(this.rightChip != null) {
				connectionZones[0] = ConnectionZone.RIGHT;
			} else if(this.bottomChip != null) {
				connectionZones[0] = ConnectionZone.BOTTOM;
			}
		} else {
			// Without an image sprite, a chip gets no connectionZones array.
			if(image != null && image.sprite != null) {
				connectionZones = new ConnectionZone[2];
				// A sprite whose name contains chip-line is a straight piece joining top and
				// bottom; any other sprite is a corner joining top and left.
				isLine = image.sprite.name.Contains("chip-line");
				if(isLine) {
					connectionZones[0] = ConnectionZone.TOP;
					connectionZones[1] = ConnectionZone.BOTTOM;
				} else {
					connectionZones[0] = ConnectionZone.TOP;
					connectionZones[1] = ConnectionZone.LEFT;
				}
			}
		}
	}
	
	public void UpdateStatus() {
		if(requireItem != QuestItemType.NONE) {
			visible = ClientDataVo.userData.HasUsedItem(requireItem);
		}
	}

	Quaternion increasedQuaternion {
		get {
			// Adds a quarter turn to the current z angle; any result above 360 is replaced by 90.
			float angle = this.RotationAngle + 90;
			if(angle > 360) angle = 90;
			return Quaternion.Euler(0f, 0f, angle);
		}
	}

	float RotationAngle {
		get {
			return this.transform.localRotation.eulerAngles.z;
		}
	}

	void OnChipClick() {
		this.transform.localRotation = this.increasedQuaternion;
		if(rotateCallback != null) rotateCallback();
	}
	
	public void Reset() {
		this.transform.localRotation = Quaternion.Euler(0f, 0f, initRotationZ);
	}
	
	private ConnectionZone fixedConnection(ConnectionZone zone) {
		// Treats zone values as a cycle from 1 to 4 and subtracts one step per quarter turn; e.g.
		// zone 2 at 270 degrees gives 3 steps, and 2 - 3 = -1 wraps to 3.
		int transitions = Mathf.RoundToInt(RotationAngle/90);
		int reservedZone = (int)zone-transitions;
		if(reservedZone < 1) {
			while(reservedZone < 1) reservedZone += 4;
		} else {
			while(reservedZone > 4) reservedZone -= 4;
		}
		return (ConnectionZone)reservedZone;
	}
	
	private ConnectionZone oppositeZone(ConnectionZone zone) {
		// Moves two steps round the 1 to 4 cycle, e.g. 1 gives 3 and 4 gives 2.
		int oppZone = (int)zone+2;
		if(oppZone > 4) oppZone -= 4;
		return (ConnectionZone)oppZone;
	}
	
	/// <summary>
	/// reservedConnection is the side the caller exits through. A begin connector never ends a
	/// trace, and any other connector ends it if its side faces back. A chip entered on one open
	/// side continues the trace from the other.
	/// </summary>
	private bool hasReachedTheEnd(ConnectionZone reservedConnection) {
		if(isConnector) {
			if(isBegin) return false;
			return reservedConnection == oppositeZone(fixedConnection(connectionZones[0]));
		} else {
			if(reservedConnection == oppositeZone(fixedConnection(connectionZones[0]))) return AskNextChip(fixedConnection(connectionZones[1]));
			if(reservedConnection == oppositeZone(fixedConnection(connectionZones[1]))) return AskNextChip(fixedConnection(connectionZones[0]));
		}
		return false;
	}
	
	private bool AskNextChip(ConnectionZone outConnection) {
		ChipItemUI nextChip = null;
		switch(outConnection) {
			case ConnectionZone.LEFT: nextChip = leftChip; break;
			case ConnectionZone.RIGHT: nextChip = rightChip; break;
			case ConnectionZone.TOP: nextChip = topChip; break;
			case ConnectionZone.BOTTOM: nextChip = bottomChip; break;
		}
		// An empty or hidden neighbour ends the trace as false.
		if(nextChip != null && nextChip.visible) return nextChip.hasReachedTheEnd(outConnection);
		return false;
	}

	public bool hasReachedConnector() {
		if(!isConnector) return false;
		// Only connectors start a trace, and they send it out through their single side.
		return AskNextChip(fixedConnection(connectionZones[0]));
	}
	
	public bool isConnector {
		get {
			return _isConnector;
		}
	}
	
	public bool isBegin {
		get {
			return _isBegin;
		}
	}
	
	public bool isEnabled {
		get {
			// Connectors have no click listener, so they always read as enabled and ignore the
			// setter.
			if(clickListener != null) return clickListener.isEnabled;
			return true;
		}
		
		set {
			if(clickListener != null) clickListener.isEnabled = value;
		}
	}

}
