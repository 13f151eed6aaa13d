// Stand-in for the 2D Toolkit (tk2d) sprite library, a renderer that is not rebuilt: it draws
// nothing and keeps what the scripts set, for the host to show.
using UnityEngine;

public class tk2dSprite : Component
{
    public Color color = new Color(1, 1, 1, 1);
    public string spriteName;

    public void SetSprite(string name)
    {
        spriteName = name;
    }
}

public class tk2dTextMesh : Component
{
    public string text = "";
}

public class tk2dSpriteAnimator : Component
{
    /// <summary>The clip that Play() starts.</summary>
    public string defaultClip;
    public string clip;
    public bool playing;

    public void Play()
    {
        Play(defaultClip);
    }

    public void Play(string name)
    {
        clip = name;
        playing = true;
    }

    public void Stop()
    {
        playing = false;
    }
}

public class tk2dCamera : Component
{
    public tk2dCameraResolutionOverride[] resolutionOverride = { new tk2dCameraResolutionOverride() };
}

public class tk2dCameraResolutionOverride
{
    public enum AutoScaleMode { None, FitWidth, FitHeight }
    public AutoScaleMode autoScaleMode;
}
