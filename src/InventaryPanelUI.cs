/*
 * Manages the inventory panel: a grid of selectable quest items built from the user's collected
 * items, an info button with its popup, and the joining of two selected items into a new one.
 * Selection is never stored; selectedItems rescans the grid on each read. Picking an item either
 * retargets the open info popup, or, when the popup is closed and two items are selected, asks
 * CombineResult for a recipe. A recipe also updates user data, and the two grid items are then
 * swapped for the result. Static members route to the registered instance and do nothing, or
 * return null or false, when none exists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class InventaryPanelUI : PanelUI {

  public AudioClip combineSound;

	public InfoPopupUI infoPupupUI;
  private static InventaryPanelUI instance;

  private ButtonUI infoButton;
  private GridUI itemsGrid;

  protected override void OnInit () {
    base.OnInit ();
    instance = this;

    infoButton.clickCallback = OnInfoClicked;
    // Stays disabled until exactly one item is selected; OnItemSelect keeps it in step.
    infoButton.isEnabled = false;

    visible = false;
  }

  protected override ChildrenParseResult OnChildParse (Transform child, int index) {
    switch (child.name) {
    case "InfoButton":
      infoButton = ClipUI.AddComponent <ButtonUI>(child);
      return ChildrenParseResult.CONTINUE;
    case "ItemPanel":
			// The grid sits one level deeper, under ItemPanel, so those children are scanned
			// separately by GetItemsGrid.
			ParseChildrens (child, GetItemsGrid);
      return ChildrenParseResult.CONTINUE;
    default:
      return base.OnChildParse (child, index);
    }
  }

  void GetItemsGrid (Transform child) {
    if (child.name == "ItemsGrid") {
      itemsGrid = ClipUI.AddComponent <GridUI>(child);
    }
  }

  void OnInfoClicked () {
    // The popup works on a single selection only: it closes when it already shows this item's type
    // and otherwise switches to that type.
    List <InventaryItemUI> selectedItems = this.selectedItems;
    if (selectedItems.Count == 1) {
      InventaryItemUI item = selectedItems[0];
      if (infoPupupUI.visible && infoPupupUI.itemType == item.type) {
        infoPupupUI.Close ();
      } else {
        infoPupupUI.ShowInfo (item.type);
      }
    }
  }

  void AddInventaryItem (QuestItemType type) {
    // Each item is a fresh instance of the ItemToggle prefab; setting type picks its image, and
    // the scale is reset to 1 once the grid holds it.
    GameObject itemGo = Instantiate(Resources.Load <GameObject>("Prefabs/ItemToggle"));
    InventaryItemUI item = ClipUI.AddComponent <InventaryItemUI>(itemGo);
    item.type = type;
    item.itemSelectCallback = OnItemSelect;
    itemsGrid.AddItem (item);
    itemGo.transform.localScale = Vector3.one;
  }

  /// <summary>
  /// Called when an item's selection changes, with value as the new state; deselecting only
  /// refreshes the info button.
  /// </summary>
  void OnItemSelect (InventaryItemUI item, bool value) {
    List <InventaryItemUI> selectedItems = null;
    if (value) {
      selectedItems = this.selectedItems;
      // With the popup open, a second selection replaces the first instead of combining. Example:
      // A is selected and B is picked, giving [A, B]; otherItem starts as A, differs from B, so
      // the popup shows B and A is deselected. If the picked item is listed first, the type check
      // moves otherItem to index 1.
      if (infoPupupUI.visible) {
        if (selectedItems.Count == 2) {
          InventaryItemUI otherItem = selectedItems [0];
          if (otherItem.type == item.type) {
            otherItem = selectedItems [1];
          }
          infoPupupUI.ShowInfo (item.type);
          otherItem.isSelected = false;
        }
      } else {
        if (selectedItems.Count == 2) {
          QuestItemType resultType = CombineResult (selectedItems[0].type, selectedItems[1].type);
          // No recipe: both are deselected and only the item just picked is reselected, so it
          // starts a new selection.
          if (resultType == QuestItemType.NONE) {
            for (int i = 0; i < selectedItems.Count; i++) {
              selectedItems[i].isSelected = false;
            }
            item.isSelected = true;
          } else {
            RemoveInventaryItem (selectedItems[1].type);
            RemoveInventaryItem (selectedItems[0].type);
            AddInventaryItem(resultType);
        		HintUI.UpdateHint ();
          }
        }
      }
      // These lists are fresh copies from selectedItems, so clearing them never touches the grid.
      selectedItems.Clear ();
      selectedItems = null;
    }
    selectedItems = this.selectedItems;
    // Rescanned after any combine or deselection above, so the button reflects the final
    // selection.
    infoButton.isEnabled = selectedItems.Count == 1;
    selectedItems.Clear ();
    selectedItems = null;
  }

  List <InventaryItemUI> selectedItems {
    get {
      // Builds a new list in grid order on every read, so callers may change it freely.
      List <InventaryItemUI> result = new List<InventaryItemUI> ();
      for (int i = 0; i < itemsGrid.Count; i++) {
        InventaryItemUI item = (InventaryItemUI) itemsGrid.GetItem (i);
        if (item.isSelected) {
          result.Add (item);
        }
      }
      return result;
    }
  }

  public static void AddItem (QuestItemType type){
    if (instance != null) {
      instance.AddInventaryItem (type);
    }
  }

  public static InventaryItemUI GetInventaryItem (QuestItemType type) {
    if (instance != null) {
      return instance.GetItem (type);
    }
    return null;
  }

  InventaryItemUI GetItem (QuestItemType type){
    // Returns the first grid item of the given type, or null when none matches or the grid is
    // empty.
    InventaryItemUI result = null;
    for (int i = 0; i < itemsGrid.Count; i++) {
      result = (InventaryItemUI) itemsGrid.GetItem (i);
      if (result.type == type) {
        return result;
      }
    }
    return null;
  }

  public static InventaryItemUI GetSelectedItem(){
    if (instance != null) {
      List <InventaryItemUI> selectedItems = instance.selectedItems;
      if (selectedItems.Count == 1) {
        return selectedItems [0];
      }
    }
    return null;
  }

  public static bool isVisible {
    get {
      if (instance == null) {
        return false;
      }
      return instance.visible;
    } set {
      if (instance != null) {
        instance.visible = value;
      }
    }
  }

  public static void UnselectItems(){
    if (instance != null) {
      instance.UnselectAllItems ();
    }
  }

  void UnselectAllItems () {
    for (int i = 0; i < itemsGrid.Count; i++) {
      InventaryItemUI itemToggle = (InventaryItemUI) itemsGrid.GetItem (i);
      itemToggle.isSelected = false;
    }
  }

  void RemoveInventaryItem (QuestItemType type) {
    for (int i = 0; i < itemsGrid.Count; i++) {
      InventaryItemUI item = (InventaryItemUI) itemsGrid.GetItem(i);
      if (item.type == type) {
        // Only the first match is removed, so of two same-type items one stays; unused assets are
        // then released.
        itemsGrid.RmoveAt (i, true);
        Resources.UnloadUnusedAssets();
        break;
      }
    }
  }

  public static void RemoveItem (QuestItemType type) {
    if (instance != null) {
      instance.RemoveInventaryItem (type);
    }
  }

  public void RemoveInventaryItems () {
    // Empties the popup and the grid but leaves the saved item list untouched.
    infoPupupUI.Clear ();
    itemsGrid.Clear ();
  }

  public void CheckUserItems () {
    List <int> userItems = ClientDataVo.userData.collectedItems;
    // Rebuilds the grid from the saved list, whose ints are cast straight to QuestItemType.
    itemsGrid.Clear ();
    for (int i = 0; i < userItems.Count; i++) {
      AddInventaryItem ((QuestItemType)userItems[i]);
    }
  }

  QuestItemType CreatedItem (QuestItemType item1, QuestItemType item2, QuestItemType resultItem) {
    // Applies a matched recipe to user data: both inputs are used up and the result is recorded,
    // then come a statistics event, an optional sound and a hint refresh.
    ClientDataVo.userData.UseItem (item1);
    ClientDataVo.userData.UseItem (item2);
    ClientDataVo.userData.PickedItem (resultItem);
    MobileHandler.SendStatisticEvent("Item", "Create", resultItem.ToString());
		if (combineSound != null) {
			AudioManager.PlaySound (combineSound);
		}
		HintUI.UpdateHint ();
    return resultItem;
  }

  QuestItemType CombineResult(QuestItemType item1, QuestItemType item2) {
    // Both types go into one list, so each rule matches in either order; the first matching rule
    // wins and only a match changes user data. Example: DRILL_EMPTY with AUGER gives DRILL_AUGER,
    // which with BATTERY gives DRILL_COMPLETE, the same end as the BATTERY-first route. Two items
    // of one type match no rule and give NONE.
    List <QuestItemType> combine = new List<QuestItemType> ();
    combine.Add (item1);
    combine.Add (item2);
    if (combine.Contains(QuestItemType.LEVEL_1_BATTERY) && combine.Contains(QuestItemType.LEVEL_1_FLASHLIGHT_OFF)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_1_FLASHLIGHT_ON);
    } else if (combine.Contains(QuestItemType.LEVEL_1_AXE_HANDLE) && combine.Contains(QuestItemType.LEVEL_1_AXE_BLADE)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_1_AXE);
    } else if (combine.Contains(QuestItemType.LEVEL_2_AUGER) && combine.Contains(QuestItemType.LEVEL_2_DRILL_EMPTY)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_2_DRILL_AUGER);
    } else if (combine.Contains(QuestItemType.LEVEL_2_BATTERY) && combine.Contains(QuestItemType.LEVEL_2_DRILL_EMPTY)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_2_DRILL_BATTERY);
    } else if (combine.Contains(QuestItemType.LEVEL_2_DRILL_BATTERY) && combine.Contains(QuestItemType.LEVEL_2_AUGER)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_2_DRILL_COMPLETE);
		} else if (combine.Contains(QuestItemType.LEVEL_2_DRILL_AUGER) && combine.Contains(QuestItemType.LEVEL_2_BATTERY)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_2_DRILL_COMPLETE);
    } else if (combine.Contains(QuestItemType.LEVEL_4_BICYCLE_PUMP) && combine.Contains(QuestItemType.LEVEL_4_PIPE_CAP)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_4_PIPE_CAP_PUMP);
    } else if (combine.Contains(QuestItemType.LEVEL_4_GLASS_PIECE) && combine.Contains(QuestItemType.LEVEL_4_BLACK_TAPE)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_4_TAPPED_GLASS);
    } else if (combine.Contains(QuestItemType.LEVEL_4_WIRE) && combine.Contains(QuestItemType.LEVEL_4_TAPPED_GLASS)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_4_WIRE_CLEANED);
    } else if (combine.Contains(QuestItemType.LEVEL_4_WRENCH) && combine.Contains(QuestItemType.LEVEL_4_WRENCH_CAP)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_4_WRENCH_WITH_CAP);
    } else if (combine.Contains(QuestItemType.LEVEL_4_COFFEE) && combine.Contains(QuestItemType.LEVEL_4_CUP)) {
      return CreatedItem (item1, item2, QuestItemType.LEVEL_4_CUP_WITH_COFFEE);
		} else if (combine.Contains(QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_BROKEN) && combine.Contains(QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_BLADE)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_5_GEN_BOXES_HACKSAW_REPAIRED); // new saw
		} else if (combine.Contains(QuestItemType.LEVEL_5_BEDROOM_DYNAMITE) && combine.Contains(QuestItemType.LEVEL_5_LAB_DETONATOR)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_5_DYNAMITE_CONTROLLED);
		} else if (combine.Contains(QuestItemType.LEVEL_6_BOOTLACE) && combine.Contains(QuestItemType.LEVEL_6_FISHING_HOOK)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_6_HOOK_ON_BOOTLACE);
		} else if (combine.Contains(QuestItemType.LEVEL_6_CROSSHEAD_SCREWDRIVER) && combine.Contains(QuestItemType.LEVEL_6_FLATHEAD_PART)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_6_FLATHEAD_SCREWDRIVER);
		} else if (combine.Contains(QuestItemType.LEVEL_7_MAILBOX_PACKAGE) && combine.Contains(QuestItemType.LEVEL_7_SCISSORS)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_7_CYLINDER_ROUGH);
		} else if (combine.Contains(QuestItemType.LEVEL_7_CYLINDER_ROUGH) && combine.Contains(QuestItemType.LEVEL_7_SANDPAPER)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_7_CYLINDER_POLISHED);
		} else if (combine.Contains(QuestItemType.LEVEL_7_SPRAY) && combine.Contains(QuestItemType.LEVEL_7_SHELF_LIQUID)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_7_SPRAY_FULL);
		} else if (combine.Contains(QuestItemType.LEVEL_8_CHALK) && combine.Contains(QuestItemType.LEVEL_8_MORTAR)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_CHALK_CRUSHED);
		} else if (combine.Contains(QuestItemType.LEVEL_8_CHAINS) && combine.Contains(QuestItemType.LEVEL_8_CHIMNEY_BRUSH)) {
			// CHAINS with CHIMNEY_BRUSH then WEIGHT, or CHAINS with WEIGHT then CHIMNEY_BRUSH,
			// both end at WEIGHT_CHAIN_BRUSH.
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_CHAINS_BRUSH);
		} else if (combine.Contains(QuestItemType.LEVEL_8_CHAINS) && combine.Contains(QuestItemType.LEVEL_8_WEIGHT)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_WEIGHT_CHAINS);
		} else if (combine.Contains(QuestItemType.LEVEL_8_WEIGHT_CHAINS) && combine.Contains(QuestItemType.LEVEL_8_CHIMNEY_BRUSH)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_WEIGHT_CHAIN_BRUSH);
		} else if (combine.Contains(QuestItemType.LEVEL_8_CHAINS_BRUSH) && combine.Contains(QuestItemType.LEVEL_8_WEIGHT)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_WEIGHT_CHAIN_BRUSH);
		} else if (combine.Contains(QuestItemType.LEVEL_8_PLIERS) && combine.Contains(QuestItemType.LEVEL_8_FIREPLACE_CYLINDER)) {
			return CreatedItem (item1, item2, QuestItemType.LEVEL_8_LAST_LOCK_PAPER);
		}
    return QuestItemType.NONE;
  }

}
