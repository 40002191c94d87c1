/*
 * Builds UI objects on top of the installed scene and checks them by what they show: the modal
 * stack with its pause and Escape handling, window open and close buttons, the localized sync
 * window, the reuse of pooled list items, and a countdown display. A hidden modal window is
 * detected by a CanvasGroup alpha of 0, not by deactivation.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.Common.GUI;
using Zalvevex.GUI;

public class UiTests : GameTest
{
    [Fact]
    public void ModalsOpenStackPauseAndClose()
    {
        var modals = _container.Resolve<ModalService>();
        var window = _scene.GetComponentInChildren<ModalWindow>();
        var shown = window.GetComponent<CanvasGroup>();
        Assert.Equal(0f, shown.alpha);
        modals.ShowModal("Hello", "World");
        Assert.Equal(("Hello", "World", 1f), (window.headerText.text, window.textBottom.GetComponent<TextMeshProUGUI>().text, shown.alpha));
        var clicked = 0;
        // This modal pauses the game while shown. Yes runs its action and then OnClosed, giving 1
        // + 10, and closing it unpauses.
        modals.ShowModal(new ModalWindowParams { Pause = true, Buttons = new[] { new ButtonSetUp("No"), new ButtonSetUp("Yes", () => clicked++) }, OnClosed = () => clicked += 10 }.SetHeader("Sure?"));
        Assert.True(_contexts.game.isPaused);
        var yes = window.buttonsPanel.transform.GetChild(1);
        Assert.Equal("Yes", yes.GetComponentInChildren<TextMeshProUGUI>().text);
        yes.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(11, clicked);
        Assert.False(_contexts.game.isPaused);
        // Closing the top modal shows the one below it again.
        Assert.Equal(("Hello", 1f), (window.headerText.text, shown.alpha));
        // Escape closes the remaining modal on the next frame.
        Input.PressKey(KeyCode.Escape);
        Frame();
        Assert.Equal(0f, shown.alpha);
        modals.ShowModal(new ModalWindowParams { CloseEnable = false, Buttons = new[] { new ButtonSetUp("OK", () => clicked++, isBackButton: true) } });
        modals.ShowModal("A", "1");
        Input.PressKey(KeyCode.Escape);
        Frame();
        // After one Escape a modal is still shown and the back button's action has not run, so
        // clicked stays 11.
        Assert.Equal((11, 1f), (clicked, shown.alpha));
        modals.ShowModal(new ModalWindowParams { RenderTexture = new RenderTexture() });
        modals.ShowModal(new ModalWindowParams { ContentRight = "B" });
        // The raw image is shown only for a modal with a render texture, so the next modal without
        // one hides it.
        Assert.False(window.rawImage.activeSelf);
        modals.CloseAllModals();
        Assert.Equal(0f, shown.alpha);
    }

    [Fact]
    public void WindowsLabelsAndTheSyncWindow()
    {
        var ui = new GameObject("ui");
        // The UI stays inactive until it is injected, so its components get their dependencies
        // before they wake.
        ui.SetActive(false);
        var window = Add<SyncConfirmationWindow>("sync", ui.transform);
        window.messageText = Add<LocalizeLabel>("message", window.transform);
        window.okButton = Add<Button>("ok", window.transform);
        window.waitWindow = Add<Window>("wait", ui.transform);
        Add<OpenWindowButton>("open", ui.transform)._window = window.GetComponent<Window>();
        Add<CloseWindowButton>("close", window.transform)._window = window.GetComponent<Window>();
        _container.InjectGameObject(ui);
        ui.SetActive(true);
        window.GetComponent<Window>().Close();
        window.waitWindow.Close();
        ui.transform.Find("open").GetComponent<Button>().onClick.Invoke();
        Assert.True(window.gameObject.activeSelf);
        window.Show(true);
        var message = window.messageText.GetComponent<TextMeshProUGUI>();
        Assert.Equal("Keep the progress on this device?", message.text);
        _container.Resolve<LocalizationService>().SetLanguage(LocalizationService.Language.Polish);
        Assert.Equal("Zachować postęp z tego urządzenia?", message.text);
        // Confirming keep-local writes a cloud save file and leaves the wait window hidden.
        // Confirming the cloud question later shows the wait window instead.
        window.okButton.onClick.Invoke();
        Assert.False(window.waitWindow.gameObject.activeSelf);
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "Cloud", "save.json")));
        window.Show(false);
        Assert.Equal("Pobrać postęp z chmury?", message.text);
        window.okButton.onClick.Invoke();
        Assert.True(window.waitWindow.gameObject.activeSelf);
        window.messageText.SetLocalizedText("no_such_key");
        // An unknown key is shown as the key itself.
        Assert.Equal("no_such_key", message.text);
        window.transform.Find("close").GetComponent<Button>().onClick.Invoke();
        Assert.False(window.gameObject.activeSelf);
    }

    [Fact]
    public void ListFactoryReusesADestroyedItem()
    {
        var factory = _container.Resolve<ScrolledListItemFactory>();
        var list = new GameObject("list").transform;
        factory.SetPrefab(Add<Image>("item", list).gameObject);
        var item = factory.GetOrCreate();
        Assert.Same(list, item.transform.parent);
        // Destroy only deactivates the item. The next GetOrCreate returns the same item
        // reactivated, and the call after that creates a new one.
        factory.Destroy(item);
        Assert.False(item.activeSelf);
        Assert.Same(item, factory.GetOrCreate());
        Assert.True(item.activeSelf);
        Assert.NotSame(item, factory.GetOrCreate());
    }

    /// <summary>
    /// The subclass adds a setter for the protected text field, which the test could not reach
    /// otherwise.
    /// </summary>
    class Stopwatch : StoperIndicator { public TextMeshProUGUI Text { set => _timerText = value; } }

    [Fact]
    public void StopwatchCountsDownMinutes()
    {
        var stopwatch = Add<Stopwatch>();
        var text = stopwatch.gameObject.AddComponent<TextMeshProUGUI>();
        stopwatch.Text = text;
        // 125 seconds shows 00:03, so a part minute rounds up. After 6 seconds, 119 remain and it
        // shows 00:02. After 60 more, 59 remain and it shows 00:01.
        stopwatch.SetTime(125);
        Assert.Equal("00:03", text.text);
        Frame(6, 1f);
        Assert.Equal("00:02", text.text);
        Frame(60, 1f);
        Assert.Equal("00:01", text.text);
    }
}
