// Replacement for 2D Toolkit (tk2d), written from the calls in src/: sprites, texts, animators and UI
// buttons. There is no atlas or renderer: a sprite is the name it was set to, its art a blank placeholder,
// and with no clip data an animation clip plays for ClipTime seconds.
using System;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteDefinition current = new tk2dSpriteDefinition { name = string.Empty };

	public tk2dSpriteDefinition CurrentSprite { get { return current; } }

	public void SetSprite(string name)
	{
		current = new tk2dSpriteDefinition { name = name };
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTiledSprite : tk2dBaseSprite
{
	public Vector2 dimensions;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public const float ClipTime = 0.2f;
	string clip;
	double end;

	public bool Playing { get { return clip != null && Engine.now < end; } }
	public string CurrentClipName { get { return Playing ? clip : null; } }

	public void Play() { Play("Default"); }

	public void Play(string name)
	{
		clip = name;
		end = Engine.now + ClipTime;
	}

	public void Stop() { clip = null; }
}

// The host raises the events: Press on touch down, Release on touch up over the button.
public class tk2dUIItem : MonoBehaviour
{
	public event Action<tk2dUIItem> OnDownUIItem, OnUpUIItem, OnClickUIItem;

	public void Press()
	{
		if (OnDownUIItem != null) OnDownUIItem(this);
	}

	public void Release()
	{
		if (OnUpUIItem != null) OnUpUIItem(this);
		if (OnClickUIItem != null) OnClickUIItem(this);
	}
}

public class tk2dUISoundItem : MonoBehaviour
{
	public AudioClip clickButtonSound;
}
