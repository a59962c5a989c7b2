// Stand-in for the mobile ads plug-in (GoogleMobileAds.Api), an ad service that is not rebuilt: a load
// finishes on the next frame, failing while Application.internetReachability is NotReachable; a loaded
// ad stays loaded until shown, and Show plays it through to the viewer closing it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender { Unknown, Male, Female }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class Ad
    {
        public string adUnitId;
        public bool destroyed;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            Host.StartRoutine(null, Host.Delay(0f, () =>
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
                }
                else if (!destroyed)
                {
                    loaded = true;
                    OnAdLoaded?.Invoke(this, EventArgs.Empty);
                }
            }));
        }

        public bool IsLoaded() { return loaded; }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }

        protected void Play(Action playing)
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            playing?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView : Ad
    {
        public readonly AdPosition position;
        public bool visible;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void Show() { visible = true; }
        public void Hide() { visible = false; }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void Show() { Play(null); }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }

        public void Show()
        {
            Play(() =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            });
        }
    }
}
