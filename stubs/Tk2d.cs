// Stand-in for the 2D Toolkit (tk2d) UI plug-in: only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;

	/// <summary>
	/// The host draws text as it is, so there is no mesh to rebuild.
	/// </summary>
	public void Commit() {
	}
}

public class tk2dUIItem : MonoBehaviour {
	public event Action OnClick;

	/// <summary>
	/// A click from the host; a hidden item takes none.
	/// </summary>
	public void Click() {
		if (gameObject.activeInHierarchy && OnClick != null) {
			OnClick();
		}
	}
}

public class tk2dSpriteCollectionData : MonoBehaviour {
	public List<string> spriteNames = new List<string>();
}

public class tk2dSprite : MonoBehaviour {
	/// <summary>
	/// Null while blank.
	/// </summary>
	public string spriteName { get; private set; }

	/// <summary>
	/// A name the collection lacks leaves the sprite blank.
	/// </summary>
	public void SetSprite(tk2dSpriteCollectionData collection, string name) {
		spriteName = collection.spriteNames.Contains(name) ? name : null;
	}
}
