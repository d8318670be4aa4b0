using UnityEngine;

namespace Logic
{
    public class FloatingMarker : MonoBehaviour
    {
        private Vector3 posOffset;
        private Vector3 tempPos;

        //Amplitude of the Sin wave 
        private float amplitude = 0.25f;

        //Frequency of the Sin wave 
        public float frequency = 1f;
    
        void OnEnable()
        {
            posOffset = transform.position;
        }

        // Update is called once per frame
        void Update()
        {
            // Float up/down with a Sin()
            tempPos = posOffset;
            tempPos.y -= Mathf.Sin(Time.fixedTime * Mathf.PI * frequency) * amplitude;

            transform.position = tempPos;
        }
    }
}
