// Stand-in for the Unity engine's assets and simple components: Sprite, AudioClip, animator controllers, Camera and AudioSource (which plays nothing and counts plays).
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite()
        {
        }

        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController()
        {
        }

        public RuntimeAnimatorController(string name)
        {
            this.name = name;
        }
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        public AnimatorOverrideController()
        {
        }

        public AnimatorOverrideController(string name) : base(name)
        {
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public int playCount;

        public void Play()
        {
            playCount++;
        }
    }
}
