/*
 * Shows the amber gathered in the event's amber box, with two ways to take it. Declining adds the
 * box amount through OnPressNo. Watching a rewarded video calls UseX2 and switches the popup to
 * its x2 look. The event data is cached by whichever of SetData or Start runs first. The video
 * button's state follows the WaitAdsButton helper: CheckAds shows the button or subscribes for a
 * later load, and RewardVideoClosed re-arms that check until x2 has been used.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    using System;
    using CoreScripts.PlayerData;
    using global::GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
    using UnityEngine;
    using UnityEngine.UI;
    using Dordevel;

    public class BugsWorldStartCollectedPopup : FallAnimationPopup
	{
		[Header("Settings of popup window")]
		
		[SerializeField] private Tools.WaitAdsButton waitAdsButton;
		[SerializeField] private Button videoButton;
		[SerializeField] private Text coinText;
		[SerializeField] private Color coinsColorX2;
		[SerializeField] private Text timerText;
		[SerializeField] private Text allWorkTimeText;
		
		[SerializeField] private Image coinsImage;
		[SerializeField] private Sprite coinsX2Sprite;
		[SerializeField] private Image videoButtonImage;
		[SerializeField] private Sprite videoButtonGreen;
		[SerializeField] private Sprite videoButtonGray;

		/// <summary>
		/// Assigned only while null, so the first source wins; later SetData calls still read the
		/// timer and x2 state from their argument, but the coin text reads this field.
		/// </summary>
		private BugsWorldDataWrapper bugsWorldData;
		/// <summary>
		/// This one ad type is used for the availability check, the warning-shown flag and the ad
		/// counter.
		/// </summary>
		private Enums.TypeAdWarning typeAdWarning = Enums.TypeAdWarning.MoneyBox;

		protected override void Init()
		{
			base.Init();

			// Sets the video button's first state as soon as the popup initialises.
			CheckAds();
		}

		private void Start()
		{
			if(bugsWorldData == null)
			{
				bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld);
			}
			
			// Ad polling starts only while x2 is unused; once it is used, the video button stays
			// hidden.
			if (!bugsWorldData.IsX2Used)
			{
				waitAdsButton.StartCheckAds();
			}
		}

		public void SetData(BugsWorldDataWrapper bugsWorldData)
		{
			if(this.bugsWorldData == null)
			{
				this.bugsWorldData = bugsWorldData;
			}

			RefreshCoinsText();
			
			timerText.text = GameHelper.GetTimeStringLikeTimer(bugsWorldData.GetTimeOfWorkingAmberBox, true, false);
			// The hours figure is a fixed 2 formatted into the translated template, not a value
			// read from the data.
			allWorkTimeText.text = string.Format("RaptorsEvent.StartCollectedPopup.Hours".Translate(), 2d);

			SetX2State(bugsWorldData.IsX2Used);
		}

		protected override void OnPressNo()
		{
			// Adds the whole box amount to the event before the base class handles the press.
			bugsWorldData.AddAmber(bugsWorldData.GetAmberInAmberBox, true);
			base.OnPressNo();
		}
	    
		/// <summary>Метод для обработки нажатия на кнопку ТВ</summary>
		public void TakeX2Coins()
		{
			// Returns silently when no rewarded video is loaded or one is already showing.
			if(!DordevelLocator.getPlugin().IsRewardedVideoLoaded)
			{
				return;
			}

			if(DordevelLocator.getPlugin().IsRewardedVideoShowing)
			{
				return;
			}
			
			// On a rewarded view this doubles through the data, redraws the amount, switches to
			// the x2 look, re-runs the close handling (x2 is now used, so nothing is re-armed),
			// and records the warning as shown and the ad as counted.
			Action successCallback = ()=>
			{
				bugsWorldData.UseX2();
				RefreshCoinsText();
				SetX2State(true);
				
				RewardVideoClosed();
				
				PlayerData.DataStatistic.SetAdWarningAsShowed(typeAdWarning);
				PlayerData.DataVideoAds.CountShowedAd(typeAdWarning);
			};
			
			Action adsShowAd = () =>
			{
				PlayerData.IsRewardShowing = true;
				// If the video closes without a reward, only the close handling runs, which clears
				// the showing flag and re-arms the button.
				DordevelLocator.getPlugin().ShowRewardedVideoAd(successCallback, ()=> {RewardVideoClosed();});
			};

			// The checks run in order: an unavailable ad type opens the locked popup; the first
			// time, the warning popup offers to show the ad; otherwise the ad plays at once.
			if(!PlayerData.DataVideoAds.IsAdAvailable(typeAdWarning))
			{
				GuiController.Instance.OpenAdsLockedPopup(typeAdWarning);
			}
			else if(!PlayerData.DataStatistic.IsTypeAdWarningShowed(typeAdWarning))
			{
				GuiController.Instance.OpenAdsWarningPopup().SetCallbacks(adsShowAd, RewardVideoClosed);
			}
			else
			{
				adsShowAd.Invoke();
			}
		}

	    /// <summary> Проверка наличия рекламы,если не доступна, то запуск слежки за её появлением</summary>
		private void CheckAds()
		{
			// The helper's own object is always hidden; only its loaded state and event are used.
			waitAdsButton.gameObject.SetActive(false);
			
			if(waitAdsButton.IsAdsLoaded)
			{
				videoButton.gameObject.SetActive(true);
				videoButtonImage.sprite = videoButtonGreen;
				videoButton.interactable = true;
			}
			else
			{
				// Removed before it is added, so repeated calls keep one handler on the event.
				waitAdsButton.OnAdsLoadedEvent -= EnableVideoButton;
				waitAdsButton.OnAdsLoadedEvent += EnableVideoButton;
				
				videoButton.gameObject.SetActive(false);
				videoButtonImage.sprite = videoButtonGray;
				videoButton.interactable = false;
			}
		}

		private void EnableVideoButton()
		{
			videoButton.gameObject.SetActive(true);
			videoButtonImage.sprite = videoButtonGreen;
			videoButton.interactable = true;
		}

		private void RewardVideoClosed()
		{
			PlayerData.IsRewardShowing = false;

			// Re-checks and restarts polling only if x2 is still unused, so the button can come
			// back after a failed or skipped view.
			if (!bugsWorldData.IsX2Used)
			{
				CheckAds();
				waitAdsButton.StartCheckAds();
			}
		}

		private void SetX2State(bool value)
		{
			if (value)
			{
				// Stops every coroutine on this component, so anything this popup started (such as
				// its ad polling) ends once x2 is applied.
				StopAllCoroutines();
				coinText.color = coinsColorX2;
				// Scales the current size, so each call with true grows the text again; for
				// example, 40 becomes 60, and a second call makes it 90.
				coinText.fontSize = (int) (coinText.fontSize * 1.5f);
				videoButton.gameObject.SetActive(false);
				coinsImage.sprite = coinsX2Sprite;
			}
		}

		private void RefreshCoinsText()
		{
			coinText.text = $"{GameHelper.FormatPrice(bugsWorldData.GetAmberInAmberBox)}";
		}
	}
}
