/*
 * Plain value types describing ad units for interstitial, interactive, interstitial video, offer
 * wall and native ads, each keyed by an adUnitId string. The offer wall also carries a user id and
 * the texts for a two-button alert. Native ads list the templates they accept, each pairing a
 * layout type with an ad count.
 */
using System;
using AudienceNetwork;

public struct MTGInterstitialInfo
{
    public string adUnitId;

    public MTGAdCategory adCategory;

}

public struct MTGInterActiveInfo
{
    public string adUnitId;

}

public struct MTGInterstitialVideoInfo
{
    public string adUnitId;
}


public struct MTGOfferWallInfo
{
    public string adUnitId;
    public string userId;

    public MTGOfferWallAlertTips alertTips;

    public MTGAdCategory adCategory;
}

public struct MTGOfferWallAlertTips
{
    public string leftButtonTitle;
    public string rightButtonTitle;
    public string alertContent;
}


[Serializable]
public enum MTGAdCategory
{
    MTGAD_CATEGORY_ALL = 0,
    MTGAD_CATEGORY_GAME = 1,
    MTGAD_CATEGORY_APP = 2
}

public enum MTGAdTemplateType
{
    MTGAD_TEMPLATE_BIG_IMAGE = 2,
    MTGAD_TEMPLATE_ONLY_ICON = 3
}

[Serializable]
public struct MTGTemplate
{
    public MTGAdTemplateType templateType;
    public int adsNum;
}


public struct MTGNativeInfo
{
    public string adUnitId;
    public string fb_placement_id;
    public bool autoCacheImage;
    public MTGAdCategory adCategory;
    public MTGTemplate[] supportedTemplate;

}
