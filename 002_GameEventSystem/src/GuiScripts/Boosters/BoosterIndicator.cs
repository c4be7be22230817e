/*
 * Shows the remaining time of one booster type. On Awake it hides itself and registers with the
 * booster controller. SetTimer shows it and subscribes to the finished event, and Hide clears the
 * timer and unsubscribes. LateUpdate refreshes the countdown text periodically while a timer is
 * set.
 */
using UnityEngine;
using Controllers;
using DG.Tweening;
using UnityEngine.UI;

namespace GuiScripts.Boosters
{
    public class BoosterIndicator : MonoBehaviour
    {
        [SerializeField]
        private Enums.TypeBooster boosterType;
        [SerializeField]
        private Text timerText;
        [SerializeField]
        private CanvasGroup highlightImage;

        private BoosterTimer boosterTimer;
        private float counter;

        private void Awake()
        {
            gameObject.SetActive(false);
            BoostersController.Instance.AddBoosterIndicator(boosterType, this);
        }

        public Enums.TypeBooster GetType()
        {
            return boosterType;
        }

        public void SetTimer(BoosterTimer timer)
        {
            // A second timer is ignored while one is active, which also keeps the handler from
            // being subscribed twice.
            if (boosterTimer != null)
                return;            

            boosterTimer = timer;
            gameObject.SetActive(true);
            BoostersController.OnBoosterFinished += Hide;  
            highlightImage.alpha = 0.0f;
        }

        public void SetAsImportant(bool important)
        {
            if (important)
            {
                highlightImage.alpha = 1.0f;
                // Fades the highlight from full to zero over 1.5 seconds after a 0.5-second delay;
                // passing false does nothing.
                DOVirtual.Float(1.0f, 0.0f, 1.5f, (value) =>
                {
                    highlightImage.alpha = value;
                }).SetDelay(0.5f).SetEase(Ease.InQuart);
            }
        }

        void LateUpdate()
        {
            if (boosterTimer == null)
                return;

            // Counter starts at 0, so the first frame refreshes; afterwards it is reset to 60 and
            // refreshes every 61 frames.
            if (counter-- <= 0.0f)
            {
                double timeLeft = TimeController.Instance.GetTimeLeft(boosterTimer);
                
                // Up to one hour uses the minutes-seconds format, longer uses the timer format.
                if (timeLeft <= 3600.0)
                    timerText.text = GameHelper.GetTimeStringMinutesSeconds(timeLeft, true);
                else
                    timerText.text = GameHelper.GetTimeStringLikeTimer(timeLeft, false, true);

                counter = 60.0f;
            }
        }

        private void Hide(Enums.TypeBooster type)
        {
            // The event fires for every booster, so only this indicator's type hides it.
            if (type == boosterType)
            {
                boosterTimer = null;
                gameObject.SetActive(false);
                BoostersController.OnBoosterFinished -= Hide;
            }
        }
    }
}
