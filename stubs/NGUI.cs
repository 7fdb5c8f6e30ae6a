// Stand-in for NGUI: the label, sprite, button and sprite animation members that the scripts use.
// Plain: nothing is drawn; a sprite animation keeps its playing state, loop and frame.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
}

public class UIButton : MonoBehaviour {
	public string normalSprite;
}

public class UISpriteAnimation : MonoBehaviour {
	public string namePrefix;
	public bool loop;
	public int frames = 1, framesPerSecond = 30, frame;
	public bool isPlaying = true;
	float delta;

	void Update () {
		if (!isPlaying) return;
		for (delta += Time.deltaTime * framesPerSecond; delta >= 1; delta--) {
			if (frame + 1 < frames) frame++;
			else if (loop) frame = 0;
			else isPlaying = false;
		}
	}

	public void Play () { isPlaying = true; }
	public void Pause () { isPlaying = false; }
	public void ResetToBeginning () { frame = 0; isPlaying = true; }
	public void ResetToEnding () { frame = frames - 1; isPlaying = false; }
}
