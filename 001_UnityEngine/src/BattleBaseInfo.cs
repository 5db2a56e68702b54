/// <summary>
/// 战斗基本信息: the base values of a minesweeper round, read from the client constant table
/// (CLINET_CONST, one row per value; the fractions in VALUE1) and copied one for one into the
/// controller by BattleInit. The rows other screens read stay theirs: 7 the bonus time, 15 the
/// warning time, 20 the used-time bonus; 11, the time an ad gives, is also the revive time here.
/// </summary>
public class BattleBaseInfo
{
    public int m_baseRow;
    public int m_baseColumn;
    public int m_baseMineNum;
    public int m_baseLevelTime;
    public int m_baseScore;             //翻开一格的基础分
    public int m_baseDeduction;         //踩雷扣分
    public int m_bounceTime;
    public int m_baseComboBounce;
    public int m_minCombo;
    public int m_adTime;                //广告增加的时间
    public int m_mineBounce;
    public int m_markMineBounce;
    public int m_addMine;
    public int m_baseLife;
    public int m_baseLevel;             //起始关卡(已通过的关卡)
    public int m_baseTotalScore;        //起始总分
    public float m_baseMineRatio;
    public float m_comboTimeLimit;

    /// <summary>
    /// A new run: from the first level with no score.
    /// </summary>
    public void SetBaseData()
    {
        SetBaseData(0, 0);
    }

    /// <summary>
    /// A run that goes on from a milestone: baseLevel is the last level passed, baseScore the score
    /// reached there.
    /// </summary>
    public void SetBaseData(int baseLevel, int baseScore)
    {
        m_baseRow = DICT_CLINET_CONST.Para[1].VALUE0;
        m_baseColumn = DICT_CLINET_CONST.Para[2].VALUE0;
        m_baseMineNum = DICT_CLINET_CONST.Para[3].VALUE0;
        m_baseLevelTime = DICT_CLINET_CONST.Para[4].VALUE0;
        m_baseScore = DICT_CLINET_CONST.Para[5].VALUE0;
        m_baseDeduction = DICT_CLINET_CONST.Para[6].VALUE0;
        m_bounceTime = DICT_CLINET_CONST.Para[8].VALUE0;
        m_baseComboBounce = DICT_CLINET_CONST.Para[9].VALUE0;
        m_minCombo = DICT_CLINET_CONST.Para[10].VALUE0;
        m_adTime = DICT_CLINET_CONST.Para[11].VALUE0;
        m_mineBounce = DICT_CLINET_CONST.Para[12].VALUE0;
        m_markMineBounce = DICT_CLINET_CONST.Para[13].VALUE0;
        m_addMine = DICT_CLINET_CONST.Para[14].VALUE0;
        m_baseLife = DICT_CLINET_CONST.Para[16].VALUE0;
        m_baseMineRatio = DICT_CLINET_CONST.Para[17].VALUE1;
        m_comboTimeLimit = DICT_CLINET_CONST.Para[18].VALUE1;
        m_baseLevel = baseLevel;
        m_baseTotalScore = baseScore;
    }
}
