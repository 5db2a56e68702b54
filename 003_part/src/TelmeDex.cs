/*
 * Shared enums for the UI kit: kinds of base UI element, tab layout direction, anchor placement,
 * language, and the NGUI component kinds that GetNGUIComponent is asked for.
 */
using UnityEngine;

public enum DaldanexBaseUIType
{
	DaldanexBG, 			//DaldanexBG.UISprite, UITexture.
	DaldanexButton,		//DaldanexButton
	DaldanexLabel,			//DaldanexLabel, UILabel.
	DaldanexMask,			//DaldanexBG.UIPanel
	DaldanexScrollGrid,	//DaldanexScrollGrid
	DaldanexScrollTable,	//DaldanexScrollTable
	DaldanexSlider,		//DaldanexSlider
	DaldanexSnapSprite, 	//DaldanexSnapSprite
	DaldanexTab,			//DaldanexTab
	DaldanexUVSprite,		//DaldanexUVSprite, UISpriteAnimation
	DaldanexSimpleGrid,	//DaldanexSimpleGrid
}

public enum LayoutType
{
	Horizontal,
	Vertical
}

public enum AnchorLayoutType
{
	None,
	Left,
	Top,
	Right,
	Bottom,
	LeftTop,
	RightTop,
	RightBottom,
	LeftBottom,
	Center,
	All,
}

public enum LANGUAGE
{
	/// <summary>
	/// NONE is -1, so the numbered languages start at 0 with SIMPLIFIED_CHINESE.
	/// </summary>
	NONE = -1,
	SIMPLIFIED_CHINESE,
	TRADITIONAL_CHINESE,
	ENGLISH,
	JAPANESE
}

public enum NGUIType
{
	UILabel,
	UIButton,
	UISprite,
	UITexture,
	UISlider,
	UIWidget,
	UIPanel,
	UISpriteAnimation,
	UIGrid,
	UIInput,
	UIToggle
}
