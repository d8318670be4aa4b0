// Stand-in for Unity's built-in components: 2D colliders and physics queries, lights, renderers, sound and UI.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool OverlapPoint(Vector3 point)
        {
            return DistanceTo(point) <= 0;
        }

        internal float DistanceTo(Vector3 point)
        {
            var size = ((BoxCollider2D) this).size;
            var centre = transform.position;
            var dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
            var dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
            return (float) Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = new Vector3(1, 1, 0);
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector3 point, float radius)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(collider => collider.DistanceTo(point) <= radius).ToArray();
        }
    }

    public class Light : Component
    {
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        private bool _playing;

        private float _startTime;

        public float volume;

        /// <summary>
        /// Reports playing for only one second after Play, whatever the clip; Unity keeps it true
        /// until the clip ends or Stop is called.
        /// </summary>
        public bool isPlaying => _playing && Time.fixedTime - _startTime < 1f;

        public void Play()
        {
            _playing = true;
            _startTime = Time.fixedTime;
        }

        public void Stop()
        {
            _playing = false;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
    }
}
