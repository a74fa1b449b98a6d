/*
 * Groups Windows tweaks behind one asynchronous interface. IsEnabled checks a setting by
 * SettingType, and most tweaks are a Set method taking a bool. Settings with more than two states
 * use a Get and Set pair over their own type: wallpaper quality as an int, the File Explorer start
 * folder, the User Account Control level and the Alt+Tab filter. ExtractSpotlight takes a path
 * rather than a flag.
 */
using Wintoys.Core.Constants;

namespace Wintoys.Utils.Interfaces;

public interface ITweaker
{
    Task<bool> IsEnabled(SettingType setting);
    Task SetThisPCOnDesktop(bool value);
    Task SetRecycleBinOnDesktop(bool value);
    Task SetShortcutArrow(bool value);
    Task SetDropShadows(bool value);
    Task SetShowDesktop(bool value);
    Task SetPeekPreview(bool value);
    Task SetTaskbarSeconds(bool value);
    Task SetAeroShake(bool value);
    Task SetClassicMenu(bool value);
    /// <summary>
    /// Quality is an int in both directions, and this interface fixes no accepted range.
    /// </summary>
    Task<int> GetWallpaperQuality();
    Task SetWallpaperQuality(int quality);
    Task SetBingSearch(bool value);
    Task SetInstallSuggestions(bool value);
    Task SetShowSuggestions(bool value);
    Task SetAccountNotifications(bool value);
    Task SetFileExtension(bool value);
    Task SetHiddenItems(bool value);
    Task SetExtractedFiles(bool value);
    Task SetNavigationPaneRecycleBin(bool value);
    Task SetPreviewPane(bool value);
    Task SetCheckboxes(bool value);
    Task<FileExplorerOpenTo> GetOpenToFolder();
    Task SetOpenToFolder(FileExplorerOpenTo folder);
    Task SetTelemetry(bool value);
    Task SetAppTelemetry(bool value);
    Task SetCEIP(bool value);
    Task SetInkingTypingImprove(bool value);
    Task SetInkingTypingPersonalize(bool value);
    Task SetTailoredExperiences(bool value);
    Task SetErrorReporting(bool value);
    Task SetLockscreenCamera(bool value);
    Task SetCameraIndicator(bool value);
    Task SetSpeechRecognition(bool value);
    Task SetSyncNotifications(bool value);
    Task SetAppTracking(bool value);
    Task SetAdvertising(bool value);
    Task SetSuggestedContent(bool value);
    Task SetSuggestedNotifications(bool value);
    Task SetFunFacts(bool value);
    Task SetWindowsTips(bool value);
    Task SetWindowsWelcome(bool value);
    Task SetWindowsSetup(bool value);
    Task SetClipboard(bool value);
    Task SetSnippingKey(bool value);
    Task SetMouseAcceleration(bool value);
    /// <summary>
    /// The level is read and written as a UserAccountControlType, Always through Never.
    /// </summary>
    Task<UserAccountControlType> GetUserAcountControl();
    Task SetUserAcountControl(UserAccountControlType type);
    Task SetFeedbackNotify(bool value);
    Task SetWidgets(bool value);
    Task SetGodMode(bool value);
    Task ExtractSpotlight(string path);
    Task SetLocation(bool value);
    Task SetShowHibernation(bool value);
    Task<AltTabFilter> GetAltTabFilter();
    Task SetAltTabFilter(AltTabFilter option);
    Task SetWatermark(bool value);
}
