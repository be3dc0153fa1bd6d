// Stand-in for the Unity engine: sprites, sound, animation and the inspector attributes. Art and sound are
// empty placeholders; AudioSource is a device and plays nothing.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Animator : Component
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Color color = Color.white;
        public bool flipX;
        public Sprite sprite;
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
