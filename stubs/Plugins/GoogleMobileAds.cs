// Stand-in for the Google Mobile Ads plug-in, an ad service: nothing is fetched or shown; each
// call says through Debug.Log what it would show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class BannerView
    {
        private readonly string m_AdUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            m_AdUnitId = adUnitId + " at the " + position;
        }

        public void LoadAd(AdRequest request) { Debug.Log("Ads: banner " + m_AdUnitId + " loaded"); }
        public void Show() { Debug.Log("Ads: banner " + m_AdUnitId + " shown"); }
        public void Hide() { Debug.Log("Ads: banner " + m_AdUnitId + " hidden"); }
    }

    public class InterstitialAd
    {
        private readonly string m_AdUnitId;
        private bool m_Loaded;
        private EventHandler<EventArgs> m_AdLoaded;

        public InterstitialAd(string adUnitId) { m_AdUnitId = adUnitId; }

        /// <summary>The ad loads at once; a handler added after that is told at once.</summary>
        public event EventHandler<EventArgs> AdLoaded
        {
            add { m_AdLoaded += value; if (m_Loaded) value(this, EventArgs.Empty); }
            remove { m_AdLoaded -= value; }
        }

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
            if (m_AdLoaded != null) m_AdLoaded(this, EventArgs.Empty);
        }

        public void Show() { Debug.Log("Ads: interstitial " + m_AdUnitId + " shown"); }
        public void Destroy() { }
    }
}
