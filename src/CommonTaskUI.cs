/*
 * Base panel for quest tasks. ShowTaskWindow stores the quest step and opens the panel, which
 * hides the game controls while it is open. A subclass calls Completed on success, which logs a
 * statistic, plays the sound and disables the close button. Two seconds later OpenNewView records
 * the step, runs the TaskCompleted hook, re-enables the close button and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CommonTaskUI : PanelUI
{
    public AudioClip completeSound;

    protected ItemRequreLockUI requireLock;

    protected QuestStep step;
    protected bool completed = false;
	
	protected override void OnInit()
	{
		base.OnInit();
		// Task panels start hidden until ShowTaskWindow opens them.
		visible = false;
	}

    protected override ChildrenParseResult OnChildParse(Transform child, int index)
    {
        switch (child.name)
        {
            case "ItemRequireScreen":
                requireLock = AddComponent<ItemRequreLockUI>(child);
                return ChildrenParseResult.CONTINUE;
            default:
                return base.OnChildParse(child, index);
        }
    }
	
	protected override void OnOpen()
	{
        // Cleared on every opening, so isCompleted reflects only the current session.
        completed = false;
		base.OnOpen();
        InventaryPanelUI.UnselectItems();
		ControlsPanelUI.hideControls = true;
        if (requireLock != null)
        {
            requireLock.UpdateScreen();
        }
	}
	
	protected override void OnClose()
	{
		base.OnClose();
		ControlsPanelUI.hideControls = false;
	}
	
	protected override void OnUpdate()
	{
		base.OnUpdate();
		// Escape closes the panel at any time, including during the completion delay.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Close();
		}
	}
	
	protected void Completed()
	{
		completed = true;
        MobileHandler.SendStatisticEvent("Quest", "Complete", step.ToString());
		// OpenNewView runs after the two-second delay and re-enables the close button disabled
		// below.
		DOVirtual.DelayedCall(2, OpenNewView);
		if (completeSound != null)
		{
			AudioManager.PlaySound(completeSound);
		}
		if (closeButton != null)
		{
			closeButton.isEnabled = false;
		}
	}

	protected virtual void TaskCompleted()
	{

	}

	void OpenNewView()
	{
        // The step is recorded before the TaskCompleted hook, so subclass cleanup runs with the
        // step already completed.
        ClientDataVo.userData.QuestCompleted(step);

		TaskCompleted();

		if (closeButton != null)
		{
			closeButton.isEnabled = true;
		}
		Close();
	}
	
	public void ShowTaskWindow(QuestStep step)
	{
		this.step = step;
		Open();
	}

    virtual public void updateQuestSteps() { }

    public bool isCompleted
    {
        get { return completed; }
    }

    protected void showMessge(int type)
    {
        // Builds a locale key from the number: type 3 looks up interactive_message_3 and shows its
        // text.
        string key = "interactive_message_" + type;
        string value = Locale.GetProperty(key);

        InteractiveMessageUI.ShowMessage(value, 3f);
    }
}
