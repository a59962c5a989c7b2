/*
 * Lists the keys for DatabaseScripts, which stores each entry under its enum name via ToString.
 * Renaming a member therefore orphans any data saved under the old name.
 */
using UnityEngine;

public class EvtetixDatabaseKey : MonoBehaviour
{
    public enum DatabaseKey
    {
        KIsBannerShow,
        KIsAdsShow,
        KAppInstalledDate,
        KRemoveAdsPurchaseKey,
        KAppInstalledTime,
        KAdsiOSInterstitialId,
        KAdsAndroidInterstitialId,
        KAdsiOSBannerId,
        KAdsAndroidBannerId,

        KRemoveAdsPopupShowInSec,
        KRemoveAdsPopupShowGamePlay,
        KMinimumInterstitialShowInSec,
        KMinimumInterstitialShowInGamePlay,
        KAdblockTimeInSec,
        KPhoenixAdsBlockTime,
        KInterstitialInterval,
        KPageInterstitialDelay
    }

}
