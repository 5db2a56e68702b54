/*
 * Holds fixed tables of named colors and font sizes, and converts between a table position and its
 * entry. The Get...Options methods return names in table order, so a position picked from those
 * names maps to the same entry through GetFontColor, GetEffectColor or GetFontSize, which clamp it
 * into range. GetFontColorIndex, GetEffectColorIndex and GetFontSizeIndex work the other way: each
 * scans its table for the first entry whose solid color or size matches, and returns 0 when none
 * does.
 */
using UnityEngine;

/// <summary>
/// A named color that is either solid, using color, or a two-stop gradient from topColor to
/// bottomColor; isGradient tells which fields carry the value.
/// </summary>
public struct DefaultColor
{
	public string name;
	public Color color;
	public bool isGradient;
	public Color topColor;
	public Color bottomColor;

	/// <summary>
	/// Solid entry: the gradient stops are set to white so that every field is assigned, as a
	/// struct constructor requires.
	/// </summary>
	public DefaultColor(string n, Color c)
	{
		name = n;
		color = c;
		isGradient = false;
		topColor = Color.white;
		bottomColor = Color.white;
	}

	/// <summary>
	/// Gradient entry: color is set to white, so lookups that compare only color see every gradient
	/// entry as white.
	/// </summary>
	public DefaultColor(string n, Color top_Color, Color bottom_Color)
	{
		name = n;
		color = Color.white;
		isGradient = true;
		topColor = top_Color;
		bottomColor = bottom_Color;
	}
}

public struct DefaultSize
{
	public string name;
	public int size;
	
	public DefaultSize(string n, int s)
	{
		name = n;
		size = s;
	}
}

public class DaldanexLabelFont
{
	/// <summary>
	/// Text colors: indices 0 to 13 are solid and 14 to 24 are gradients, 25 entries in all, so
	/// GetFontColor clamps to 24.
	/// </summary>
	public static DefaultColor[] FontColorArr =
	{
		new DefaultColor("白", Color.white),
		new DefaultColor("黑", new Color32(78, 76, 74, 255)),
		new DefaultColor("灰", new Color32(105, 105, 105, 255)),
		new DefaultColor("橙", new Color32(255, 144, 1, 255)),
		new DefaultColor("文字浅黄", new Color32(255, 236, 185, 255)),
		new DefaultColor("文字黄", new Color32(234, 176, 16, 255)),
		new DefaultColor("文字蓝", new Color32(110, 178, 223, 255)),
		new DefaultColor("文字绿", new Color32(72, 217, 34, 255)),
		new DefaultColor("文字红", new Color32(233, 33, 20, 255)),
		new DefaultColor("粉绿", new Color32(113, 255, 70, 255)),
		new DefaultColor("粉紫", new Color32(255, 156, 238, 255)),
		new DefaultColor("粉褐", new Color32(237, 168, 88, 255)),
		new DefaultColor("粉红", new Color32(255, 126, 126, 255)),
		new DefaultColor("粉黄", new Color32(254, 222, 97, 255)),

		new DefaultColor("渐变道具绿", new Color32(234, 255, 39, 255), new Color32(19, 255, 0, 255)),
		new DefaultColor("渐变魔法蓝", new Color32(204, 245, 255, 255), new Color32(0, 160, 255, 255)),
		new DefaultColor("渐变符文紫", new Color32(255, 225, 255, 255), new Color32(255, 124, 241, 255)),
		new DefaultColor("渐变高亮金", new Color32(249, 255, 152, 255), new Color32(246, 145, 18, 255)),
		new DefaultColor("渐变战力红", new Color32(255, 255, 255, 255), new Color32(255, 101, 56, 255)),
		new DefaultColor("渐变名次黄", new Color32(249, 255, 152, 255), new Color32(246, 145, 18, 255)),
		new DefaultColor("渐变名次橙", new Color32(232, 253, 27, 255), new Color32(255, 49, 0, 255)),
		new DefaultColor("渐变失败结算灰", new Color32(255, 255, 255, 255), new Color32(106, 106, 106, 255)),
		new DefaultColor("渐变冠军金", new Color32(255, 243, 134, 255), new Color32(253, 160, 37, 255)),
		new DefaultColor("渐变亚军银", new Color32(221, 248, 241, 255), new Color32(35, 141, 200, 255)),
		new DefaultColor("渐变季军铜", new Color32(236, 195, 163, 255), new Color32(255, 82, 20, 255))
	};
	
	/// <summary>
	/// Effect colors, 13 entries, so GetEffectColor clamps to 12; white appears twice and pure
	/// black appears twice, which affects GetEffectColorIndex.
	/// </summary>
	public static DefaultColor[] EffectColorArr =
	{
		new DefaultColor("默认棕灰", new Color32(62, 46, 29, 255)),
		new DefaultColor("纯黑", Color.black),
		new DefaultColor("纯白", Color.white),
		new DefaultColor("警告红", new Color32(137, 0, 0, 255)),
		new DefaultColor("提示褐", new Color32(82, 52, 22, 255)),
		new DefaultColor("增益绿", new Color32(12, 87, 12, 255)),
		new DefaultColor("魔幻紫", new Color32(88, 16, 89, 255)),
		new DefaultColor("减益蓝", new Color32(42, 71, 97, 255)),
		new DefaultColor("无", Color.white),
		new DefaultColor("名次黄边框", new Color32(67, 19, 8, 255)),
		new DefaultColor("名次橙边框", new Color32(75, 22, 5, 255)),
		new DefaultColor("胜利结算金边框", new Color32(0, 0, 0, 255)),
		new DefaultColor("失败结算灰边框", new Color32(17, 17, 17, 255))
	};
	
	public static DefaultSize[] FontSizeArr =
	{
		new DefaultSize("32号最小字号", 32),
		new DefaultSize("36号数量、数值、数字类文字", 36),
		new DefaultSize("42号常规、控件、名称类文字", 42),
		new DefaultSize("48号标题、警示语、询问语类文字", 48),
		new DefaultSize("56号大标题、大名称、大警示语类文字", 56),
		new DefaultSize("80号超大标题", 80),
		new DefaultSize("120号超超大标题", 120),
		new DefaultSize("160号最大字号", 160)
    };
    
    public static string[] GetFontColorOptions()
	{
		string[] arr = new string[FontColorArr.Length];
		for (int i = 0; i < FontColorArr.Length; i++)
		{
			arr[i] = FontColorArr[i].name;
		}
		return arr;
	}
	
	/// <summary>
	/// Out-of-range input is clamped rather than rejected: -1 gives entry 0 and 30 gives entry 24.
	/// </summary>
	public static DefaultColor GetFontColor(int index)
	{
		index = Mathf.Clamp(index, 0, FontColorArr.Length - 1);
		return FontColorArr[index];
	}
	
	/// <summary>
	/// Only the solid color field is compared, including alpha. Entry 0 is white and every gradient
	/// entry stores white, so a white color returns 0 and no gradient index is ever returned; an
	/// unmatched color also returns 0, which looks the same as a match on the first entry.
	/// </summary>
	public static int GetFontColorIndex(Color32 color)
	{
		int index = 0;
		for (int i = 0; i < FontColorArr.Length; i++)
		{
			// The stored Color is converted to Color32, so the comparison runs exactly on byte
			// channels from 0 to 255.
			Color32 c32 = FontColorArr[i].color;
			if (c32.r.Equals(color.r) && c32.g.Equals(color.g) && c32.b.Equals(color.b) && c32.a.Equals(color.a))
			{
				index = i;
				break;
			}
		}
		return index;
	}

	public static string[] GetEffectColorOptions()
	{
		string[] arr = new string[EffectColorArr.Length];
		for (int i = 0; i < EffectColorArr.Length; i++)
		{
			arr[i] = EffectColorArr[i].name;
		}
		return arr;
	}
	
	public static DefaultColor GetEffectColor(int index)
	{
		index = Mathf.Clamp(index, 0, EffectColorArr.Length - 1);
		return EffectColorArr[index];
	}
	
	/// <summary>
	/// The first match wins: Color.white returns 2, never 8, and pure black returns 1, never 11; no
	/// match returns 0.
	/// </summary>
	public static int GetEffectColorIndex(Color32 color)
	{
		int index = 0;
		for (int i = 0; i < EffectColorArr.Length; i++)
		{
			Color32 c32 = EffectColorArr[i].color;
			if (c32.r.Equals(color.r) && c32.g.Equals(color.g) && c32.b.Equals(color.b) && c32.a.Equals(color.a))
			{
				index = i;
				break;
			}
		}
		return index;
	}

	public static string[] GetFontSizeOptions()
	{
		string[] arr = new string[FontSizeArr.Length];
		for (int i = 0; i < FontSizeArr.Length; i++)
		{
			DefaultSize item = FontSizeArr[i];
			// Each option adds the size in full-width parentheses, so entry 0 ends with "（32）".
			arr[i] = string.Format("{0}（{1}）", item.name, item.size.ToString());
		}
		return arr;
	}
	
	public static DefaultSize GetFontSize(int index)
	{
		index = Mathf.Clamp(index, 0, FontSizeArr.Length - 1);
		return FontSizeArr[index];
	}
	
	/// <summary>
	/// The size must match exactly; a size not in the table, such as 40, returns 0, the 32 entry.
	/// </summary>
	public static int GetFontSizeIndex(int fontSize)
	{
		int index = 0;
		for (int i = 0; i < FontSizeArr.Length; i++)
		{
			if (FontSizeArr[i].size.Equals(fontSize))
			{
				index = i;
				break;
			}
		}
		return index;
	}
}
