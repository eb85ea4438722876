// Stand-in for the EZ GUI asset's PackedSprite and SpriteText: components that keep their state (text,
// animations that play frame by frame and end, colour, visibility, UVs); nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class SpriteText : MonoBehaviour {
	public string Text = "";
}

public class UVAnimation {
	public string name;
	public int frameCount = 1;
	public float framerate = 30;
	public bool loop;
	public int index;
	internal int position;

	public int GetCurPosition() {
		return position;
	}
}

public class PackedSprite : MonoBehaviour {
	public List<UVAnimation> animations = new List<UVAnimation>();
	public bool playAnimOnStart;
	public int defaultAnim;
	public bool hidden;
	public Color color = new Color(1, 1, 1, 1);
	Rect uvs;
	int current = -1, frame;
	float elapsed;
	bool animating;

	void Start() {
		if (playAnimOnStart) {
			PlayAnim(defaultAnim);
		}
	}

	// The sprite's animation advances once a frame, after the scripts' Update.
	void LateUpdate() {
		if (!animating) {
			return;
		}
		UVAnimation anim = animations[current];
		for (elapsed += Time.deltaTime; animating && elapsed + 0.0001f >= 1 / anim.framerate; elapsed -= 1 / anim.framerate) {
			if (++frame >= anim.frameCount) {
				frame = anim.loop ? 0 : anim.frameCount - 1;
				animating = anim.loop;
			}
		}
	}

	public void PlayAnim(int index) {
		current = index;
		frame = 0;
		elapsed = 0;
		animating = true;
	}

	// A name the sprite does not list becomes a new blank one-frame animation.
	public void PlayAnim(string name) {
		int index = animations.FindIndex(anim => anim.name == name);
		if (index < 0) {
			index = animations.Count;
			animations.Add(new UVAnimation { name = name });
		}
		PlayAnim(index);
	}

	public void StopAnim() {
		animating = false;
	}

	public bool IsAnimating() {
		return animating;
	}

	public UVAnimation GetCurAnim() {
		if (current < 0) {
			return null;
		}
		return new UVAnimation { name = animations[current].name, index = current, position = frame };
	}

	public void Hide(bool hide) {
		hidden = hide;
	}

	public void SetColor(Color c) {
		color = c;
	}

	public Rect GetUVs() {
		return uvs;
	}

	public void SetUVs(Rect uv) {
		uvs = uv;
	}
}
