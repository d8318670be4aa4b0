/*
 * Activation shows the inspector-set text through the scene's TextDisplayController, which is
 * looked up again on each activation.
 */
using UnityEngine;

namespace Logic.Activators
{
    public class DisplayTextActivator : ActivatorMbExecutor
    {
        // Editable
        public string text;


        public override void Activate()
        {
            var textDisplayController = FindObjectOfType<TextDisplayController>();
            textDisplayController.DisplayText(text);
        }
    }
}
