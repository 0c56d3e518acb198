using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class DialogueManager : MonoBehaviour
    {
        [System.Serializable]
        public class ConversationLineData
        {
            public string text;
        }

        public Text barkText;

        private float barkEnd;

        /// <summary>
        /// Shows the line in the bark text, and hides it after that many seconds unless a later
        /// bark is still showing.
        /// </summary>
        public void StartBark(ConversationLineData line, float seconds)
        {
            barkText.text = line.text;
            barkText.gameObject.SetActive(true);
            barkEnd = Time.time + seconds;
            StartCoroutine(HideBark(seconds));
        }

        private IEnumerator HideBark(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (Time.time >= barkEnd)
            {
                barkText.gameObject.SetActive(false);
            }
        }
    }
}
