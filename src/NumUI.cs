/*
 * Shows an integer as a row of digit images, taking each sprite from a dictionary keyed by sprite
 * name. SetNum redraws at once; ChangeNum sets a target and starts a runner whose handler moves
 * the shown value one step per call and redraws, stopping the runner once the target is reached.
 * Every redraw destroys the previous images, builds one per character from a hidden template child
 * and centres the row.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 数字UI
/// </summary>
public class NumUI : BaseUI{
    private Image img;
    private Dictionary<string, Sprite> assDic;//资源字典
    private List<Image> nList;//数字列表
    private int num;//当前数字
    private int targetNum;//目标数字
    public NumUI(GameObject _assets)
        : base(_assets)
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        img = GetComponentByChild<Image>("img");
        img.gameObject.SetActive(false);
        nList = new List<Image>();
        runner = new GameRunner(RunnerHandle,0f,0.2f);
    }

    /// <summary>
    /// 设置图片资源
    /// </summary>
    /// <param name="assList">图片资源列表[0-9]</param>
    public void SetAssets(List<Sprite> assList)
    {
        assDic = new Dictionary<string, Sprite>();
        foreach (Sprite item in assList)
        {
            // Keys are sprite names, so RenderNum needs sprites named after the characters it
            // draws (digits, plus '+' and '-' when sign is used); a duplicate name makes Add
            // throw.
            assDic.Add(item.name, item);
        }
    }

    /// <summary>
    /// 立即设置数字
    /// </summary>
    /// <param name="i">数字</param>
    public void SetNum(int i)
    {
        num = i;
        // A count still running stops here instead of climbing back to its old target.
        targetNum = i;
        RenderNum(i);
    }

    private GameRunner runner;
    /// <summary>
    /// 设置目标数字
    /// </summary>
    /// <param name="i">目标数字</param>
    public void ChangeNum(int i)
    {
        targetNum = i;
        runner.Start();
    }

    /// <summary>
    /// Moves num one step toward targetNum per call: from 3 to a target of 6, three calls render 4,
    /// 5 and 6, and the fourth stops the runner.
    /// </summary>
    private void RunnerHandle(float t)
    {
        if (this.targetNum != this.num)
        {
            if (this.targetNum > this.num)
            {
                this.num += 1;
            }
            else
            {
                this.num -= 1;
            }
            this.RenderNum(num);
        }
        else
        {
            runner.Stop();
        }
    }

    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="i"></param>
    /// <param name="sign">true:显示+/- </param>
    public void RenderNum(int i,bool sign=false)
    {
        // Without sign a negative value draws only its magnitude, so -12 shows as 12.
        int j = Mathf.Abs(i);
        string s = j.ToString();
        //#如果显示+/-
        if (sign)
        {
            if (i >= 0)
            {
                s = "+" + s;
            }
            else
            {
                s = "-" + s;
            }
        }

        char[] chars = s.ToCharArray();
        List<string> cList=new List<string>();
        foreach (var item in nList)
        {
            GameObject.DestroyImmediate(item.gameObject);
        }
        nList.Clear();
        Image child;
        float width = 0;
        //#生成图片
        foreach (var c in chars)
        {
            child = Instantiate(img.gameObject).GetComponent<Image>();
            // A character with no sprite of that name makes the dictionary indexer throw.
            child.sprite = assDic[c.ToString()];
            child.SetNativeSize();
            child.gameObject.SetActive(true);
            child.transform.SetParent(this.transfrom);
            child.rectTransform.anchoredPosition = new Vector2(width, 0);
            child.rectTransform.localScale = Vector2.one;
            width += child.rectTransform.sizeDelta.x;
            nList.Add(child);
        }
        // Each image sits at the summed width of those before it, and shifting the container left
        // by half the total centres the row: three 20-wide digits at 0, 20 and 40 move the
        // container to -30.
        this.transfrom.anchoredPosition = new Vector2(-width*0.5f,0);
    }
}
