// Stand-in for Unity's events, UI, TextMesh Pro, scene manager, timeline and Unity Ads namespaces,
// which are not on these machines: the members the scripts call, plain. Not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() => calls.Clear();

        /// <summary>A copy whose listeners on copied objects call the copies (Instantiate).</summary>
        internal UnityEventBase Copy(Func<object, object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            copy.calls = calls.Select(d => map(d.Target) is Object target && !ReferenceEquals(target, d.Target)
                ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToList()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Slider : Behaviour
    {
        private float _value;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => _value;
            // Takes any value, unlike Unity's Slider, which clamps it to minValue and maxValue (0
            // to 1 by default) before comparing and notifying.
            set
            {
                if (_value == value) return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }

    public class Outline : Behaviour
    {
    }

    public class GraphicRaycaster : Behaviour
    {
        public virtual int sortOrderPriority => int.MaxValue;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    /// <summary>Loads the host's registered scenes: a plain load at the end of the frame, an async one a frame later.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => LoadScene(Engine.IndexOf(sceneName), mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Engine.Queue(sceneBuildIndex, mode == LoadSceneMode.Additive, 0);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(Engine.IndexOf(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.Queue(sceneBuildIndex, false, 1);
    }
}

namespace UnityEngine.Playables
{
    public class PlayableAsset : ScriptableObject
    {
        public double duration;
    }

    /// <summary>Time runs on frames, scaled; the director stops at the end.</summary>
    public class PlayableDirector : Behaviour
    {
        public PlayableAsset playableAsset;
        public double time;
        private bool playing;
        public event Action<PlayableDirector> played, stopped;

        public double duration => playableAsset ? playableAsset.duration : 0;

        public void Play(PlayableAsset asset)
        {
            Stop();
            playableAsset = asset;
            time = 0;
            playing = true;
            played?.Invoke(this);
        }

        public void Stop()
        {
            if (!playing) return;
            playing = false;
            stopped?.Invoke(this);
        }

        private void Update()
        {
            if (!playing) return;
            time += Time.deltaTime;
            if (time >= duration) Stop();
        }
    }
}

namespace UnityEngine.Timeline
{
    public class TimelineAsset : Playables.PlayableAsset
    {
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Unity Ads: the game calls it through UnityAdsHelper.</summary>
    public static class Advertisement
    {
    }
}
