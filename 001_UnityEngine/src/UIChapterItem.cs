/*
 * Fills one book entry in the chapter scroll grid from a chapter table row and its saved progress,
 * then picks a state that sets both the look and what a click does. FillData loads the textures,
 * name, difficulty and a got/total star count, then checks sale, unlock and completion in that
 * order. Every item listens for the chapter-detail show event, and only the item whose chapter id
 * matches shows its selected highlight. The listener is added in Awake and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;

public class UIChapterItem : ScrollGridItem
{
    public UITexture m_book;
    public UITexture m_bookIcon;
    public UITexture m_bookCover;
    public UITexture m_selected;
    public UITexture m_bookSeal;
    public DaldanexLabel m_bookName;
    public DaldanexLabel m_bookStars;
    public DaldanexLabel m_saleState;
    public DaldanexLabel m_diffculty;   

    private int m_chapterID;
    #region Unity New Event
    void Awake()
    {
        // The highlight starts hidden until a show event names this chapter.
        m_selected.gameObject.SetActive(false);
        SystemAddEvents();
    }

    void OnDestroy()
    {
        SystemDetachEvents();
    }
    #endregion

    private void OnClicked_ShowChapterDetail()
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.MainHome_ChapterDetailShow, m_chapterID));
    }
    private void OnClicked_OpenShop()
    {
        GameRoot.SwitchToState(EGameStateType.Shop);
    }
    private void ShowChapterItemTips(string tip)
    {
        GameSystem.EventMgr.TriggerEvent(new GameEvent(EEventType.MainHome_ShowTips, tip));
    }

    private void SystemAddEvents()
    {
        GameSystem.EventMgr.AddListener(EEventType.MainHome_ChapterDetailShow, BookSelected);
    }
    private void SystemDetachEvents()
    {
        GameSystem.EventMgr.DetachListener(EEventType.MainHome_ChapterDetailShow, BookSelected);
    }

    /// <summary>
    /// Runs on every item for each detail show event, so selecting one book turns the highlight off
    /// on all the others.
    /// </summary>
    private bool BookSelected(IEvent evt = null)
    {
        int chapterID = (int)evt.GetParam1();
        m_selected.gameObject.SetActive(chapterID == m_chapterID);
        return false;
    }

    #region Set Book State
    /// <summary>
    /// Unlocked books keep their colours, and a click opens the chapter detail panel for this
    /// item's chapter.
    /// </summary>
    private void BookUnlocked()
    {
        UIEventListener.Get(this.gameObject).onClick = x => { OnClicked_ShowChapterDetail(); };
    }

    private void BookNotBought()
    {
        ChangeBookToGrey();
        m_saleState.Text = "未购买";
        m_saleState.GetComponent<DaldanexLabel>().SetEffectColor(Color.white);
        m_saleState.gameObject.SetActive(true);
        UIEventListener.Get(this.gameObject).onClick = x => { OnClicked_OpenShop(); };     
    }

    /// <summary>
    /// Greys the book, then shows the name again in grey after ChangeBookToGrey hid it. A click
    /// only shows the tip about unfinished earlier chapters.
    /// </summary>
    private void BookLocking()
    {
        ChangeBookToGrey();
        m_bookName.GetComponent<DaldanexLabel>().SetEffectColor(Color.white);
        m_bookName.GetComponent<DaldanexLabel>().SetFontColor(Color.gray);
        m_bookName.gameObject.SetActive(true);
        string tip = "前面还有尚未通关的章节！请先完成前面的章节！";
        UIEventListener.Get(this.gameObject).onClick = x => { ShowChapterItemTips(tip); }; 

    }

    /// <summary>
    /// An off-sale book is greyed, carries the seal, and a click only shows the coming-soon tip.
    /// </summary>
    private void BookNotSold()//未上架
    {
        ChangeBookToGrey();
        m_bookSeal.gameObject.SetActive(true);
        UIEventListener.Get(this.gameObject).onClick = x => { ShowChapterItemTips("即将推出！敬请期待！"); }; 

    }

    #endregion
    /// <summary>
    /// A missing texture is logged and leaves the widget's previous texture in place rather than
    /// clearing it.
    /// </summary>
    private void SetBookInfo(CHAPTER_DATA data)
    {
        Texture bookTex = ResLoader.Load<Texture>(data.BOOK);
        if (bookTex == null)
        {
            Debugger.LogError("[juno] 策划没填chapter表的BOOK字段！");
        }
        else
        {
            m_book.mainTexture = bookTex;
        }
        Texture iconTex = ResLoader.Load<Texture>(data.ICON);
        if (iconTex == null)
        {
            Debugger.LogError("[juno] 策划没填chapter表的ICON字段！");
        }
        else
        {
            m_bookIcon.mainTexture = iconTex;
        }
        Texture bookCoverTex = ResLoader.Load<Texture>(data.BOOK_COVER);
        if (bookCoverTex == null)
        {
            Debugger.LogError("[juno] 策划没填chapter表的BOOK_COVER字段！");
        }
        else
        {
            m_bookCover.mainTexture = bookCoverTex;
        }
        m_bookName.Text = data.NAME;

        // Throws if the chapter's DIFFICULTY id is not in the difficulty table.
        m_diffculty.Text = DICT_DIFFICULTY.Para[data.DIFFICULTY].NAME;
        m_diffculty.gameObject.SetActive(true);

        //获得章节获得的星星数和总共的星星数 显示星数 当前图书
        int chapterGotStars = ChapterGotStars(data.ID);
        // Worked example: 5 levels give a total of 15, so a chapter with 7 saved stars shows
        // "7/15".
        int chapterTotalStars = ChapterTotalStars(data);
        m_bookStars.Text = string.Format("{0}/{1}", chapterGotStars, chapterTotalStars);
    }
    public override void FillData(System.Collections.IList datas, int index)
    {

        // datas must hold CHAPTER_DATA rows, and index picks this item's row.
        CHAPTER_DATA chapterData = (CHAPTER_DATA)datas[index];
        m_chapterID = chapterData.ID;
        SetBookInfo(chapterData);
        ObjChapter objectChapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(chapterData.ID);

        // A chapter with no requirement is marked unlocked in the saved record itself, not just in
        // this view.
        if (chapterData.REQUIRE == 0)
        {
            objectChapter.Unlocked = true;
        }

        // Order matters. An off-sale chapter shows as not sold even when unlocked or completed.
        // After that, unlocked or completed both give the unlocked state, and anything else is
        // locked.
        if (!objectChapter.ChapterOnSell)
        {
            BookNotSold();
            return;
        }
        if (objectChapter.Unlocked)
        {
            BookUnlocked();
            return;
        }
        if (objectChapter.Completed)
        {
            BookUnlocked();
            return;
        }
        BookLocking();
    }

    private int ChapterGotStars(int chapterId)
    {
        int ret = 0;
        ObjChapter chapter = Singleton<GameSaver>.Instance.Recoder.FindChapter(chapterId);
        ret = chapter.ChapterHasStars();
        return ret;
    }

    /// <summary>
    /// Counts three stars per level, so the result equals LEVELS.Length times 3. For example, 4
    /// levels give 12.
    /// </summary>
    private int ChapterTotalStars(CHAPTER_DATA chapterData)
    {
        int ret = 0;
        for (int i = 0; i < chapterData.LEVELS.Length; i++)
        {
            ret += 3;
        }
        return ret;
    }

    private void ChangeBookToGrey()
    {
        // Includes every UITexture under this item, so the highlight and seal textures get the
        // grey shader too.
        UITexture[] uiWidgets = GetComponentsInChildren<UITexture>();
        Shader greyShader = Shader.Find("UI/Sprite/Gray");
        SetUITextureGrey(uiWidgets, greyShader);
        m_bookName.gameObject.SetActive(false);
        m_bookStars.gameObject.SetActive(false);
    }

    private void SetUITextureGrey(UITexture[] uiTextures, Shader shader)
    {
        foreach (UITexture uiTexture in uiTextures)
        {
            uiTexture.shader = shader;
        }
    }
}
