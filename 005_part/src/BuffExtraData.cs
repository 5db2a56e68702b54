// 额外数据记录范围【生命值、攻击力、防御力】等
public class BuffExtraData
{
    /// <summary>
    /// Four running totals, each only increased by its own method; ExtraSub and PerSub add to
    /// separate totals rather than lowering m_extraAdd or m_perAdd.
    /// </summary>
    public float m_extraAdd;
    public float m_extraSub;
    public float m_perAdd;
    public float m_perSub;

    public BuffExtraData()
    {
        ResetValue();
    }
    public void ExtraAdd(float value)
    {
        m_extraAdd += value;
    }
    public void ExtraSub(float value)
    {
        m_extraSub += value;
    }
    public void PerAdd(float value)
    {
        m_perAdd += value;
    }
    public void PerSub(float value)
    {
        m_perSub += value;
    }
    public void ResetValue()
    {
        m_extraAdd = 0f;
        m_extraSub = 0f;
        m_perAdd = 0f;
        m_perSub = 0f;
    }
}
