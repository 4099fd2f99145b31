using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// A timer driven by the main thread's frames. (cb) or (cb, delay) fires once after delay;
/// (cb, delay, interval) fires after delay and then every interval (0: every frame) until
/// stopped; maxCount, when above 0, caps the number of calls. Start, Stop and AddMainThreadRunner
/// may be called from any thread; callbacks always run on the main thread.
/// </summary>
public class GameRunner
{
    private static readonly object sync = new object();
    private static readonly List<GameRunner> runners = new List<GameRunner>();
    private static readonly Queue<Action> mainThreadActions = new Queue<Action>();
    private static MonoBehaviour driver;
    private static int mainThreadId;
    /// <summary>
    /// Frame counter of the driver; a runner started during a frame waits for the next one.
    /// </summary>
    private static int tick;

    private GameRunnerDelegate callback;
    private readonly float delay;
    /// <summary>
    /// Below 0: fire once.
    /// </summary>
    private readonly float interval;
    private readonly int maxCount;

    private bool running;
    private float elapsed;
    private float sinceLast;
    private int count;
    private int startTick;

    public GameRunner(GameRunnerDelegate callback)
        : this(callback, 0f, -1f, 0)
    {
    }

    public GameRunner(GameRunnerDelegate callback, float delay)
        : this(callback, delay, -1f, 0)
    {
    }

    public GameRunner(GameRunnerDelegate callback, float delay, float interval, int maxCount = 0)
    {
        this.callback = callback;
        this.delay = delay;
        this.interval = interval;
        this.maxCount = maxCount;
        EnsureDriver();
    }

    public bool IsRunning
    {
        get { lock (sync) { return running; } }
    }

    /// <summary>
    /// Starts the runner, or restarts it from zero when it is already running.
    /// </summary>
    public void Start()
    {
        lock (sync)
        {
            running = true;
            elapsed = 0f;
            sinceLast = 0f;
            count = 0;
            startTick = tick;
            runners.Remove(this);
            runners.Add(this);
        }
        EnsureDriver();
    }

    public void Stop()
    {
        lock (sync)
        {
            running = false;
            runners.Remove(this);
        }
    }

    public void CleanUp()
    {
        Stop();
        callback = null;
    }

    /// <summary>
    /// The MonoBehaviour whose Update drives every runner; callers use it for StartCoroutine.
    /// Made on first use, which must be on the main thread.
    /// </summary>
    public static MonoBehaviour CurrMainRunner
    {
        get
        {
            if (driver == null)
            {
                CreateDriver();
            }
            return driver;
        }
    }

    /// <summary>
    /// Queues an action for the main thread's next frame. Actions run in the order queued.
    /// </summary>
    public static void AddMainThreadRunner(Action action)
    {
        if (action == null)
        {
            return;
        }
        lock (sync)
        {
            mainThreadActions.Enqueue(action);
        }
        EnsureDriver();
    }

    /// <summary>
    /// Makes the driver unless this is a known other thread than the main one: a runner built or
    /// started on a socket thread waits for the main thread to make it.
    /// </summary>
    private static void EnsureDriver()
    {
        if (driver == null && (mainThreadId == 0 || mainThreadId == Thread.CurrentThread.ManagedThreadId))
        {
            CreateDriver();
        }
    }

    private static void CreateDriver()
    {
        mainThreadId = Thread.CurrentThread.ManagedThreadId;
        driver = new GameObject("GameRunner").AddComponent<Driver>();
    }

    /// <summary>
    /// One frame: the queued main-thread actions, then the runners in the order they were started.
    /// </summary>
    private static void Tick(float deltaTime)
    {
        Action[] actions;
        int now;
        lock (sync)
        {
            tick++;
            now = tick;
            actions = mainThreadActions.ToArray();
            mainThreadActions.Clear();
        }
        foreach (Action action in actions)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        GameRunner[] list;
        lock (sync)
        {
            list = runners.ToArray();
        }
        foreach (GameRunner runner in list)
        {
            runner.Step(deltaTime, now);
        }
    }

    private void Step(float deltaTime, int now)
    {
        GameRunnerDelegate cb;
        float passed;
        lock (sync)
        {
            // Skips a runner stopped, or (re)started, earlier in this frame.
            if (!running || startTick == now)
            {
                return;
            }
            elapsed += deltaTime;
            sinceLast += deltaTime;
            if (elapsed < (count == 0 ? delay : interval))
            {
                return;
            }
            passed = sinceLast;
            elapsed = 0f;
            sinceLast = 0f;
            count++;
            // Stopped before the call, so the callback may Start it again.
            if (interval < 0f || (maxCount > 0 && count >= maxCount))
            {
                running = false;
                runners.Remove(this);
            }
            cb = callback;
        }
        if (cb == null)
        {
            return;
        }
        try
        {
            cb(passed);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    private class Driver : MonoBehaviour
    {
        void Update()
        {
            Tick(Time.deltaTime);
        }
    }
}
