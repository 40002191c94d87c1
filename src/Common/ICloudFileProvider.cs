/*
 * Saves and loads one text string in the cloud. Save and Load return nothing, and two events carry
 * the saved signal and the loaded text.
 */
using System;

namespace Zalvevex.Common
{
    public interface ICloudFileProvider
    {
        event Action OnCloudSaved;
        event Action<string> OnCloudLoaded;

        void Save(string contents);

        void Load();

        bool IsTimeout();

        bool IsDownloaded();
    }
}
