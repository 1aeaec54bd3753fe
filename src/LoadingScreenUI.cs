//$relocale utf8
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Loading screen ui.
/// </summary>
public class LoadingScreenUI : PanelUI
{
    #region -- self reference -------------------------------------------------
    /// <summary>
    /// Set in OnInit. Until then the static methods do nothing and isActive reads false.
    /// </summary>
    private static LoadingScreenUI instance = null;

    #endregion


    #region -- private members ------------------------------------------------

    private LabelUI loadingLabel = null;

    /// <summary>
    /// Picks the next blink target: false fades toward full alpha, true toward half alpha.
    /// </summary>
    private bool half = false;

    #endregion


    #region -- override methods -------------------------------------------------

    protected override void OnInit()
    {
        base.OnInit();

        instance = this;

        visible = false;
    }

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        string name = child.name;

        switch (name)
        {
            case "LoadingLabel":
                loadingLabel = ClipUI.AddComponent<LabelUI>(child.transform);
                return ChildrenParseResult.CONTINUE;
        }

        return base.OnChildParse(child, index);
    }

    #endregion

    #region -- public methods -------------------------------------------------
    /// <summary>
    /// Disables the close button inherited from PanelUI.
    /// </summary>
    public void LockButton()
    {
        closeButton.isEnabled = false;
    }

    /// <summary>
    /// Recenters the panel, then starts the blink loop, which keeps itself going while the screen
    /// stays visible.
    /// </summary>
    protected override void OnOpen() 
    {
        base.OnOpen();

        MoveToCenterScreen();

        OnHalfBlink();
    }

    public override void Localize()
    {
        base.Localize();

        loadingLabel.labelText = Locale.loading_screen_load_label;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Each tween lasts 0.8 seconds and calls this method again when it completes, alternating
    /// alpha between 1 and 0.5. Once the screen is hidden, the chain stops at the next completion
    /// and alpha is reset to 1, so the next Open starts from an opaque label.
    /// </summary>
    private void OnHalfBlink() 
    {
        if (visible)
        {
            if (!half)
            {
                DOTween.ToAlpha(() => loadingLabel.textColor, x => loadingLabel.textColor = x, 1f, 0.8f).OnComplete(OnHalfBlink);
            }
            else
            {
                DOTween.ToAlpha(() => loadingLabel.textColor, x => loadingLabel.textColor = x, 0.5f, 0.8f).OnComplete(OnHalfBlink);
            }
            half = !half;
        }
        else
        {
            Color color = loadingLabel.textColor;
            color.a = 1;
            loadingLabel.textColor = color;
        }
    }

    /// <summary>
    /// Puts the panel at the world origin. Main.FixScreenSize calls this through Centrialize after
    /// rescaling.
    /// </summary>
    private void MoveToCenterScreen() 
    {
        this.transform.position = Vector2.zero;
    }
    #endregion

	#region -- static interface

	public static void Centrialize()
	{
		if (instance != null) 
		{
			instance.MoveToCenterScreen();
		}
	}

    public static void Show()
    {
        if (instance != null) 
        {
            instance.Open();
        }
    }

    public static void Hide()
    {
        if (instance != null) 
        {
            instance.Close();
        }
    }

    public static bool isActive
    {
        get 
        {
            if (instance != null) 
            {
                return instance.visible;
            }

            return false;
        }
    }
	#endregion
}
