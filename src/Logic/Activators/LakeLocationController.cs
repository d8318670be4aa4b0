/*
 * Fades a bridge with the game clock: on Awake and on every OnTimeChanged event, it sets the
 * bridge material's alpha from the time and switches a separate collision object by that alpha.
 */
using GTime;
using UnityEngine;

namespace Logic.Activators.Lake
{
    public class LakeLocationController : MonoBehaviour
    {
        public GameObject invisibleBridge;
        public GameObject bridgeCollisions;

        private GameTimeController _timeController;

        private Renderer _bridgeRenderer;

        public void Awake()
        {
            _timeController = FindObjectOfType<GameTimeController>();
            _timeController.OnTimeChanged += ChangeVisibility;
            _bridgeRenderer = invisibleBridge.GetComponent<Renderer>();
            ChangeVisibility(GameTimeController.GetCurrentGameTime);
        }

        private void ChangeVisibility(GameTime newtime)
        {
            var newAlpha = CalculateAlpha(newtime);
            var color = _bridgeRenderer.material.color;
            var newColor = new Color(color.r, color.g, color.b, newAlpha);
            // The collision object is active only while alpha is below 0.3, which includes all
            // times outside 9:00 to 15:00.
            bridgeCollisions.gameObject.SetActive(newAlpha < 0.3);
            _bridgeRenderer.material.color = newColor;
        }

        private float CalculateAlpha(GameTime newtime)
        {
            if (GameTimeUtils.LowerThan(newtime, GameTime.From(9, 0)))
            {
                return 0f;
            }
            if (GameTimeUtils.GreaterThan(newtime, GameTime.From(15, 0)))
            {
                return 0f;
            }

            // Minutes past 9:00, halved by integer division, are read as degrees, so 12:00 gives
            // 90° and alpha 1, while 15:00 gives 180° and alpha about 0.
            return Mathf.Abs((float) System.Math.Sin((((newtime.TotalMinutes - 9 * GameTime.MinutesInHour) / 2) * System.Math.PI) / 180));
        }
    }
}
