/*
 * Plays a frame-by-frame sprite animation on a UGUI Image. Frames come from SetAnimAtionData,
 * either loaded from an AssetBundle or taken as a list. Play records a start time and starts a
 * GameRunner whose tick turns elapsed scaled or unscaled time into whole frames. A one-shot run
 * dispatches OnComplete when it passes the last frame.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// UGUI动画
/// </summary>
public class UGUIAminatiom{
	public bool IsPlaying;

	/// <summary>
	/// The image.
	/// </summary>
	public Image image;

	private List<Sprite> spList;
	private GameRunner runner;
	private int currFrame;
	private int totalFrame;
	private int  frameRate;
	private float frameInterval;
	private bool loop;
	private bool unscaledTime;
	private float time;
	private float delay;
	private EventData eda;
	private EventDispatcher<EventData> _onComplete;
	/// <summary>
	/// The event data, which carries this instance under "obj", is built only on first access.
	/// Completion is therefore dispatched only if some caller has read OnComplete.
	/// </summary>
	public EventDispatcher<EventData> OnComplete{
		get{ 
			if (_onComplete == null) {
				eda = new EventData ();
				eda.SetParameter("obj", this);

				_onComplete = new EventDispatcher<EventData> ();
			}
			return _onComplete;
		}
	}

	public UGUIAminatiom(Image img){
		image = img;
		IsPlaying = false;

		runner = new GameRunner (RunnerHandle, 0, 0);
	}

	/// <summary>
	/// Sets the animat ion data.
	/// </summary>
	/// <param name="bundle">Bundle.</param>
	public void SetAnimAtionData(AssetBundle bundle)
	{
		spList = new List<Sprite>();
		string[] names = bundle.GetAllAssetNames();
		Sprite sp;

		foreach (var name in names)
		{
			sp = bundle.LoadAsset<Sprite> (name);
			spList.Add (sp);
		}

		currFrame = 0;
		// totalFrame is the last valid index, not the count. An empty list gives -1, so SetFrame
		// then ignores every index.
		totalFrame = spList.Count - 1;

		// Unload(false) drops the bundle but leaves the sprites already in spList usable.
		bundle.Unload(false);			
	}

	/// <summary>
	/// Sets the animat ion data.
	/// </summary>
	/// <param name="list">List.</param>
	public void SetAnimAtionData(List<Sprite> list){
		spList = list;
		currFrame = 0;
		totalFrame = spList.Count - 1;
	}

    /// <summary>
    /// Play the specified loop, unscaledTime and delay.
    /// </summary>
    /// <param name="loop">If set to <c>true</c> loop.</param>
    /// <param name="unscaledTime">If set to <c>true</c> unscaled time.</param>
    /// <param name="delay">Delay.</param>
	public void Play(int framerate,bool loop = false, bool unscaledTime = false,float delay = 0){
		if (image == null) {
			return;
		}
		this.delay = delay;
		this.frameRate = Mathf.Max(0,framerate);
		// For example, a frame rate of 20 gives an interval of 0.05 seconds.
		frameInterval = 1f / frameRate;
		this.loop = loop;
		this.unscaledTime = unscaledTime;

        if (unscaledTime)
        {
            time = Time.unscaledTime;
        }
        else
        {
            time = Time.time;
        }

		currFrame = 0;
		SetFrame (currFrame);

		IsPlaying = true;

		// 帧为0，无动画
		if (framerate != 0) {
			runner.Start ();
		}
	}

	/// <summary>
	/// Stop this instance.
	/// </summary>
	public void Stop(){
		IsPlaying = false;

		runner.Stop ();
	}

	void RunnerHandle(float deltaTime)
	{
		float t;
		if (unscaledTime) {
			t = Time.unscaledTime;
		} else {
			t = Time.time;
		}

		if (delay > 0) {
			// While delay is positive, ticks only subtract the elapsed time and move the reference
			// time forward, so frame counting starts where the delay ran out.
			delay -= t - time;
			time = t;
			return;
		}

		float dt = t - time;

		int n = 0;

		// Counts the whole intervals that have elapsed. With an interval of 0.05 and dt of 0.12, n
		// is 2 and 0.02 is left over; setting time to t minus that remainder carries it into the
		// next tick.
		while (dt - frameInterval > 0f) {
			n ++;
			dt -= frameInterval;
		}
		time = t - dt;

		currFrame += n;

		if (currFrame > totalFrame)
        {
			if (loop) {
				// With 10 frames (totalFrame 9), frame 12 wraps to 2.
				currFrame %= totalFrame + 1;
            } else {
				currFrame = totalFrame;

                runner.Stop();

				if (_onComplete != null) {
					_onComplete.Dispatcher (eda);
				}

				return;
            }
        }

		SetFrame (currFrame);
	}

    void SetFrame(int i)
    {
        if (i<0 || i>totalFrame)
        {
            return;
        }

        image.sprite = spList[i];
        image.SetNativeSize();
    }

	public void CleanUp(){

		spList = null;

		runner.CleanUp ();

		if (_onComplete != null) {
			_onComplete.CleanUp ();
		}
	}
}
