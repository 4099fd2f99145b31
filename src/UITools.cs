/*
 * Factory that instantiates a UI prefab from Resources at "UI/" plus the given name, then wraps it
 * in the BaseUI subclass registered for that name.
 */
using UnityEngine;
using System;
public class UITools 
{
    public static BaseUI CreateUI(string name)
    {

        GameObject assets = UnityEngine.Object.Instantiate(Resources.Load("UI/" + name)) as GameObject;
        if (assets == null)
        {
            // A missing asset is reported as an exception that names the requested path.
            throw new Exception("UI Error : No Assets \"UI/" + name + "\"");
        }
        // Cases use each class's UIName constant, so the name passed in must equal one exactly;
        // for example, "SettingUI" builds a SettingUI. A new panel needs both a prefab at
        // UI/<name> and a case here, and an unmatched name throws the not-registered exception.
        switch (name)
        {
            case LoadUI.UIName: return new LoadUI(assets);

            case DialogUI.UIName: return new DialogUI(assets);

            case MainMenuUI.UIName: return new MainMenuUI(assets);

            case ChongUI.UIName: return new ChongUI(assets);
            case CreateRoomUI.UIName: return new CreateRoomUI(assets);
            case JoinRoomUI.UIName: return new JoinRoomUI(assets);
            case LoginUI.UIName: return new LoginUI(assets);

            case SettingUI.UIName: return new SettingUI(assets);

            case ZhangjiUI.UIName: return new ZhangjiUI(assets);

            case GameViewUI.UIName: return new GameViewUI(assets);

            case GameOverUI.UIName: return new GameOverUI(assets);

            case ChatUI.UIName: return new ChatUI(assets);

            case ShardUI.UIName: return new ShardUI(assets);

            case PlayerInfoUI.UIName: return new PlayerInfoUI(assets);

            case ShowCardUI.UIName: return new ShowCardUI(assets);

            case RuleUI.UIName: return new RuleUI(assets);

            case DissolutionUI.UIName: return new DissolutionUI(assets);

            case BlackUI.UIName: return new BlackUI(assets);
            case GameTypeUI.UIName: return new GameTypeUI(assets);
            case MailUI.UIName: return new MailUI(assets);
            case NoticeUI.UIName: return new NoticeUI(assets);
            case OCLogUI.UIName: return new OCLogUI(assets);

            case ReplayViewUI.UIName: return new ReplayViewUI(assets);

            default: 
                throw new Exception("UI Error : No Registered \"UI/" + name + "\"");
        }
    }
}
