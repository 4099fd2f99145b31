/*
 * Shows combination labels for a played hand, each visible for two seconds through coroutines
 * started on GameRunner.CurrMainRunner. It also shows a lasting "no send" mark when the played
 * list is empty, and timed tips for ShowBao. Images are hidden by setting their colour to clear,
 * not by deactivating them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Game;
using System.Collections.Generic;

public class PokerComboEffrctUI : BaseUI
{
    Image img_quence;
    Image img_quencePair;
    Image img_aircraft;
    Image img_bomb2;
    Image img_bomb;
    Image img_bomb3;
    /// <summary>
    /// Digit children of img_bomb, shown together with it for bombs of five to nine cards.
    /// </summary>
    Image b5, b6, b7, b8, b9;
    Image img_noSend;
    Image img_buBao;
    Image img_bao;
    public PokerComboEffrctUI(GameObject _assets) : base(_assets)
    {

    }

    protected override void InitUI()
    {
        base.InitUI();
        img_quence = GetComponentByChild<Image>("img_quence");
        img_quencePair = GetComponentByChild<Image>("img_quencePair");
        img_aircraft = GetComponentByChild<Image>("img_aircraft");
        img_bomb2 = GetComponentByChild<Image>("img_bomb2");
        img_bomb = GetComponentByChild<Image>("img_bomb");
        img_bomb3 = GetComponentByChild<Image>("img_bomb3");
        img_noSend = GetComponentByChild<Image>("img_noSend");
        img_buBao = GetComponentByChild<Image>("img_buBao");
        img_bao = GetComponentByChild<Image>("img_bao");
        b5 = UIUtility.GetComponentByChild<Image>(img_bomb.transform, "5");
        b6 = UIUtility.GetComponentByChild<Image>(img_bomb.transform, "6");
        b7 = UIUtility.GetComponentByChild<Image>(img_bomb.transform, "7");
        b8 = UIUtility.GetComponentByChild<Image>(img_bomb.transform, "8");
        b9 = UIUtility.GetComponentByChild<Image>(img_bomb.transform, "9");
        CleanView();
    }

    public override void ShowUI()
    {
        base.ShowUI();
        // Opening the panel clears every tip; a coroutine still running will clear its image again
        // when its two seconds end.
        CleanView();
    }

    public override void HideUI()
    {
        base.HideUI();
    }

    /// <summary>
    /// Not timed: it stays in this state until changed or cleared.
    /// </summary>
    public void ShowNoSend(bool boo)
    {
        if (boo)
        {
            img_noSend.color = Color.white;
        }
        else
        {
            img_noSend.color = Color.clear;
        }
    }

    public void ShowBao(bool boo)
    {
        if (boo)
        {
            // True flashes img_bao and false flashes img_buBao.
            GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bao));
        }
        else
        {
            GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_buBao));
        }
    }
    /// <summary>
    /// 牌形效果
    /// </summary>
    /// <param name="i"></param>
    public void ShowPokerComboEff(int i, List<BetCard> list)
    {
        // An empty play shows only the "no send" mark, and the combo type is ignored.
        if (list.Count <= 0)
        {
            ShowNoSend(true);
            return;
        }
        ShowNoSend(false);
        PokerCombo type = (PokerCombo)i;
        // Only these three types get a label here; Bomb is handled below, and any other type shows
        // nothing.
        switch (type)
        {
            case PokerCombo.Aircraft:
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_aircraft));
                break;
            case PokerCombo.Quence:
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_quence));
                break;
            case PokerCombo.QuencePair:
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_quencePair));
                break;
        }
        if (type == PokerCombo.Bomb)
        {
            // True only if every card has a value of 16 or more; for example, values 16 and 17
            // show img_bomb2.
            bool boo = true;
            foreach (var item in list)
            {
                if (item.value < 16)
                {
                    boo = false;
                    break;
                }
            }
            if (boo)
            {
                GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb2));
            }
            else
            {
                // Four cards or fewer show img_bomb3, five to nine show img_bomb with the matching
                // digit, and larger bombs show nothing.
                if (list.Count <= 4)
                {
                    GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb3));
                }
                switch (list.Count)
                {
                    case 5:
                        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb, b5));
                        break;
                    case 6:
                        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb, b6));
                        break;
                    case 7:
                        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb, b7));
                        break;
                    case 8:
                        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb, b8));
                        break;
                    case 9:
                        GameRunner.CurrMainRunner.StartCoroutine(ShowTip(img_bomb, b9));
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Shows for two seconds, then clears. If the same image starts again within that time, the
    /// earlier coroutine still clears it when its own two seconds end.
    /// </summary>
    IEnumerator ShowTip(Image img)
    {
        img.color = Color.white;
        yield return new WaitForSeconds(2);
        img.color = Color.clear;
    }
    IEnumerator ShowTip(Image img, Image img2)
    {
        img.color = img2.color = Color.white;
        yield return new WaitForSeconds(2);
        img.color = img2.color = Color.clear;
    }

    public void CleanView()
    {
        img_bomb.color = img_aircraft.color = img_bomb3.color = img_bomb2.color = img_quencePair.color = img_quence.color = b9.color = b8.color = b7.color = b6.color = b5.color = img_noSend.color = Color.clear;
        // img_bao and img_buBao are cleared only when img_bao is non-null.
        if (img_bao != null)
        {
            img_bao.color = img_buBao.color = Color.clear;
        }
    }
}
