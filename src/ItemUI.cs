/*
 * Sets a quest item view's sprite from a per-level prefab chosen by the item type.
 */
using UnityEngine;
using UnityEngine.UI;

/* Base class for quest item views. */
public class ItemUI : ClipUI {

	protected ImageUI itemImage;

	protected QuestItemType _type;

	protected override ChildrenParseResult OnChildParse (Transform child, int index) {
		switch (child.name) {
		case "ItemImage":
			itemImage = ClipUI.AddComponent <ImageUI>(child);
			return ChildrenParseResult.CONTINUE;
		default:
			return base.OnChildParse (child, index);
		}
	}

	protected virtual string itemPrefab {
		get {
			// The enum value is offset by one: on level 3, a type with value 4 loads
			// Prefabs/Level_3/Items/Item_5.
			return "Prefabs/Level_" + ClientDataVo.userData.currentLevel + "/Items/Item_" + ((int)_type + 1).ToString ();
		}
	}

	public QuestItemType type {
		get {
			return _type;
		} set {
			_type = value;
			// If the prefab or its Image is missing, the previous sprite stays; OnImagePlaced
			// still runs.
			GameObject itemObject = Resources.Load <GameObject>(itemPrefab);
			if (itemObject != null) {
				Image itemImage = itemObject.GetComponent <Image>();
				if (itemImage != null) {
					this.itemImage.sprite = itemImage.sprite;
				}
			}
			OnImagePlaced ();
		}
	}

	protected virtual void OnImagePlaced () {
		itemImage.SetNativeSize ();
	}

	public void DetachImage () {
		itemImage.sprite = null;
	}

  protected override void OnObjectDestroy () {
    DetachImage ();
    base.OnObjectDestroy ();
  }

}
