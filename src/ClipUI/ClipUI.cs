/*
 * Base class for UI behaviours with a one-time setup. Init runs once, from Start or earlier
 * through the static AddComponent, and calls PreInit, walks the child tree through OnChildParse,
 * then calls OnInit and Localize, and registers for language changes. A subclass returns CONTINUE
 * from OnChildParse to skip a child's own children. OnDestroy unregisters the language callback
 * and calls OnObjectDestroy only if Init ran.
 */
using System;
using UnityEngine;

public enum ChildrenParseResult
{
	PARSE_CHILDREN,
	CONTINUE
}

public class ClipUI : MonoBehaviour
{
	private bool inited;

	public static T AddComponent<T>(GameObject go) where T : Component
	{
		// Reuses a component already on the object, then runs Init at once so the caller can use
		// it before Start runs.
		T component = go.GetComponent<T>();
		if (component == null)
		{
			component = go.AddComponent<T>();
		}
		ClipUI clip = component as ClipUI;
		if (clip != null)
		{
			clip.Init();
		}
		return component;
	}

	public static T AddComponent<T>(Transform t) where T : Component
	{
		return AddComponent<T>(t.gameObject);
	}

	public void Init()
	{
		// Later calls do nothing, so the Start call after an AddComponent does not parse the tree
		// a second time.
		if (inited)
		{
			return;
		}
		inited = true;
		PreInit();
		ParseTree(transform);
		OnInit();
		Localize();
		Locale.AddLanguageCallback(LanguageChanged);
	}

	private void ParseTree(Transform parent)
	{
		// The index counts the children of this one parent, from 0.
		int index = 0;
		foreach (Transform child in parent)
		{
			if (OnChildParse(child, index++) != ChildrenParseResult.CONTINUE)
			{
				ParseTree(child);
			}
		}
	}

	protected void ParseChildrens(Transform parent, Action<Transform> onChild)
	{
		foreach (Transform child in parent)
		{
			onChild(child);
		}
	}

	protected virtual void PreInit()
	{
	}

	protected virtual ChildrenParseResult OnChildParse(Transform child, int index)
	{
		return ChildrenParseResult.PARSE_CHILDREN;
	}

	protected virtual void OnInit()
	{
	}

	public virtual void Localize()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnObjectDestroy()
	{
	}

	private void LanguageChanged()
	{
		// Unity's overloaded comparison makes a destroyed component equal null, and a callback may
		// still arrive for one.
		if (this != null)
		{
			Localize();
		}
	}

	void Start()
	{
		Init();
	}

	void Update()
	{
		OnUpdate();
	}

	void OnDestroy()
	{
		Locale.RemoveLanguageCallback(LanguageChanged);
		if (inited)
		{
			OnObjectDestroy();
		}
	}

	public void Destroy()
	{
		Destroy(gameObject);
	}

	public bool visible
	{
		get
		{
			return gameObject.activeSelf;
		}
		set
		{
			gameObject.SetActive(value);
		}
	}

	public RectTransform rectTransform
	{
		get
		{
			return transform as RectTransform;
		}
	}

	public Vector2 rectSize
	{
		get
		{
			return rectTransform.sizeDelta;
		}
		set
		{
			rectTransform.sizeDelta = value;
		}
	}

	public float width
	{
		get
		{
			return rectTransform.rect.width;
		}
	}

	public float height
	{
		get
		{
			return rectTransform.rect.height;
		}
	}

	/// <summary>
	/// Reads the last run of digits in the name: Grip_12 gives 12, Ball_45x gives 45, and Close
	/// gives -1.
	/// </summary>
	protected static int NameIndex(string name)
	{
		int end = name.Length;
		while (end > 0 && !char.IsDigit(name[end - 1]))
		{
			end--;
		}
		int start = end;
		while (start > 0 && char.IsDigit(name[start - 1]))
		{
			start--;
		}
		return start < end ? int.Parse(name.Substring(start, end - start)) : -1;
	}
}
