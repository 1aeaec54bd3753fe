/// <summary>
/// Holds the shared hint checks for per-level hint generators. A subclass overrides GenerateHint
/// and walks its quest steps in order, calling the protected checks below. Each check tests one
/// step or item against ClientDataVo.userData. On unfinished work, a check stores the matching hint
/// from levelData in _hintData and returns false, so the caller can stop at the first failure and
/// keep that hint. The checks never clear _hintData themselves.
/// </summary>
public class CommonHint
{
    protected HintDataVo _hintData;

    public CommonHint()
    {
    }

    /// <summary>
    /// The base version finds nothing and leaves _hintData as it is.
    /// </summary>
    public virtual bool GenerateHint()
    {
        return false;
    }

    #region Validate Step actions, items pick up, item actions and its combinations

    /// <summary>
    /// Stores the task hint for the step and returns false until the step is recorded as completed.
    /// </summary>
    protected bool isStepActionCompleted(QuestStep type)
    {
        if (!ClientDataVo.userData.isQuestStepCompleted(type))
        {
            this._hintData = ClientDataVo.gameData.levelData.GetTaskHint(type);

            return false;
        }

        return true;
    }

    /// <summary>
    /// An item counts as done only once it has been used: if it is held but unused the hint is to
    /// use it, otherwise to pick it up.
    /// </summary>
    private bool isItemActionCompleted(QuestItemType type)
    {
        if (!ClientDataVo.userData.HasUsedItem(type))
        {
            if (ClientDataVo.userData.HasItem(type))
            {
                this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_USE, type);
            }
            else
            {
                this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_PICKUP, type);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Done only once the result has been used. A held result gets a use hint. Otherwise the first
    /// ingredient not held, in array order, gets a pickup hint. With every ingredient held, the
    /// result's pickup hint stands for combining them.
    /// </summary>
    protected bool isItemCombineCompleted(QuestItemType resultItem, QuestItemType[] combineItems)
    {
        if (!ClientDataVo.userData.HasUsedItem(resultItem))
        {
            if( ClientDataVo.userData.HasItem(resultItem) )
            {
                _hintData = ClientDataVo.gameData.levelData.GetItemHint( HintType.ITEM_USE, resultItem );
            }
            else
            {
                for( int i = 0; i < combineItems.Length; i++ )
                {
                    if( !ClientDataVo.userData.HasItem( combineItems[i] ))
                    {
                        _hintData = ClientDataVo.gameData.levelData.GetItemHint( HintType.ITEM_PICKUP, combineItems[i] ); 
                        return false;
                    }
                }

                _hintData = ClientDataVo.gameData.levelData.GetItemHint( HintType.ITEM_PICKUP, resultItem);
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Stops at the first unused item, so the hint names the earliest unfinished item in array
    /// order; an empty array gives true.
    /// </summary>
    protected bool isAllItemsActonsCompleted(QuestItemType[] itemTypes)
    {
        for (int i = 0; i < itemTypes.Length; i++)
        {
            if (!isItemActionCompleted(itemTypes[i]))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// An item passes if it is held or already used, and only pickup hints are produced.
    /// </summary>
    protected bool isPickupItemsCompleted(QuestItemType[] itemGraphArr)
    {
        for (int i = 0; i < itemGraphArr.Length; i++)
        {
            if (!ClientDataVo.userData.HasItem(itemGraphArr[i]) && !ClientDataVo.userData.HasUsedItem(itemGraphArr[i]))
            {
                this._hintData = ClientDataVo.gameData.levelData.GetItemHint(HintType.ITEM_PICKUP, itemGraphArr[i]);
                return false;
            }
        }

        return true;
    }

    #endregion

    #region Getters / Setters

    public HintDataVo hintData
    {
        get { return this._hintData; }
    }

    /// <summary>
    /// Stays false while no check has stored a hint since the last reset.
    /// </summary>
    public bool isHintAvailable
    {
        get { return !(_hintData == null); }
    }

    #endregion
}
