/*
 * Counts the distinct days on which the app has been launched. The count is kept in
 * EncryptedDataStore under a primary key and a backup key, next to the date of the last counted
 * day, and a callback runs each time a new day is counted. A separate UnityWebRequest certificate
 * handler accepts a certificate only when its chain builds and it passes the host check for the
 * host given at construction.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using OPS.Obfuscator.Attribute;
using UnityEngine.Networking;

namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class DailyLaunchTracker
    {
        static readonly string lastLaunchDateKey = LocalizedStrings.Messages.UhYnQrMJ();
        static readonly string launchCountKey = LocalizedStrings.Messages.nqHxCq6O();
        static readonly string launchCountBackupKey = LocalizedStrings.Messages.Ch_kDfk4();
        private static int launchCount = 0;

        public static void RecordDailyLaunch(Action<int> onNewDay)
        {
            DateTime today = DateTime.Today;

            // With no stored date this is the first recorded launch, so the date, both counts and
            // the static field start at 1 and the callback fires.
            if (!EncryptedDataStore.ContainsEntry(lastLaunchDateKey))
            {
                EncryptedDataStore.SetStringValue(lastLaunchDateKey, today.ToString(LocalizedStrings.Messages.theyBZGI()));
                EncryptedDataStore.SetIntOption(launchCountKey, 1);
                EncryptedDataStore.SetIntOption(launchCountBackupKey, 1);
                launchCount = 1;
                AdLogger.cfq(LocalizedStrings.Messages.DfXWKPDr());
                if (onNewDay != null) { onNewDay(launchCount); }
            }
            else
            {
                string savedFirstDate = EncryptedDataStore.GetString(lastLaunchDateKey, LocalizedStrings.Messages.WeAIugnm());
                // DateTime.Parse throws on stored text it cannot read, and nothing here catches
                // it.
                DateTime firstInstallDate = DateTime.Parse(savedFirstDate);

                // Days counts whole days. A stored date later than today, as after the clock is
                // moved back, gives a negative value and falls to the same-day branch.
                int daysSinceFirstInstall = (today - firstInstallDate).Days;

                int savedCount = EncryptedDataStore.GetIntValue(launchCountKey, 0);
                int BackupCount = EncryptedDataStore.GetIntValue(launchCountBackupKey, 0);

                // The larger of the two counts wins: a primary of 2 and a backup of 5 restore the
                // primary to 5.
                if (savedCount < BackupCount)
                {
                    AdLogger.huYmzeAm(LocalizedStrings.Messages.v7t0RNgc());
                    savedCount = BackupCount; // Backup 값으로 savedCount 복구
                    EncryptedDataStore.SetIntOption(launchCountKey, savedCount); // 원래 저장소에도 다시 저장
                }

                // Example: a date stored for yesterday and a count of 4 give launchCount 5.
                // Today's date replaces the stored one, so a later call on the same day takes the
                // else branch.
                if (daysSinceFirstInstall >= 1)
                {
                    launchCount = savedCount + 1;
                    EncryptedDataStore.SetStringValue(lastLaunchDateKey, today.ToString(LocalizedStrings.Messages.theyBZGI()));
                    EncryptedDataStore.SetIntOption(launchCountKey, launchCount);
                    EncryptedDataStore.SetIntOption(launchCountBackupKey, launchCount);
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.XAUowLfD(), launchCount, savedFirstDate));
                    if (onNewDay != null) { onNewDay(launchCount); }
                }
                else
                {
                    // On the same day the count is only read back and the callback is not called.
                    launchCount = savedCount;
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.zowqcN4Z(), launchCount));
                }
            }
            // Runs on every path and blocks the calling thread until the store's refresh task
            // completes.
            EncryptedDataStore.StartRefreshAsync().Wait();
        }
    }

    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AcceptAllCertificateHandler : CertificateHandler
    {
        private readonly string host;

        public AcceptAllCertificateHandler(string host)
        {
            this.host = host;
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated)."),
         NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated)."),
         NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            if (certificateData == null || certificateData.Length == 0)
            {
                return false;
            }

            try
            {
                using (X509Certificate2 certificate = new X509Certificate2(certificateData))
                using (X509Chain chain = new X509Chain())
                {
                    // Revocation checking is turned off, and both the chain build and the host
                    // check must succeed for true.
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    return chain.Build(certificate) && certificate.MatchesHostname(host);
                }
            }
            catch (CryptographicException)
            {
                // Only a CryptographicException from parsing or chain building becomes a
                // rejection, and other exceptions reach the caller.
                return false;
            }
        }
    }
}
