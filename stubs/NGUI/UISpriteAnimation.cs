// Stand-in for NGUI's UISpriteAnimation: shows in turn, framesPerSecond times a second, the sprites of its UISprite's
// atlas whose names start with namePrefix (in name order), looping if loop is set.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    /// <summary>
    /// Changing namePrefix here has no effect until the frame list is rebuilt, and that happens
    /// only once, in Start. NGUI's namePrefix property rebuilds the list as soon as its value
    /// changes.
    /// </summary>
    public string namePrefix = "";
    public bool loop = true;

    UISprite mSprite;
    readonly List<string> mSpriteNames = new List<string>();
    float mDelta;
    int mIndex;
    bool mActive = true;

    public bool isPlaying { get { return mActive; } }

    void Start() { RebuildSpriteList(); }

    void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (rate < mDelta)
        {
            mDelta = rate > 0f ? mDelta - rate : 0f;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
        }
    }

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UISpriteData sd in mSprite.atlas.spriteList)
            if (string.IsNullOrEmpty(namePrefix) || sd.name.StartsWith(namePrefix)) mSpriteNames.Add(sd.name);
        mSpriteNames.Sort(string.CompareOrdinal);
    }

    public void Play() { mActive = true; }

    public void Pause() { mActive = false; }

    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        if (mSprite != null && mSpriteNames.Count > 0) mSprite.spriteName = mSpriteNames[mIndex];
    }
}
