/*
 * A tap-to-dismiss tooltip that compares two counts. It shows a total, the amount by which the
 * total exceeds a comparison value, and titles and icons chosen by the tooltip type. The Reward
 * type shows a single text line instead. SetData jumps the tooltip to the target object's
 * position, restarts a hide timer, and shows it. Showing nudges the border back inside the parent
 * canvas horizontally. Hide stops the timer, and it runs on click, when the timer expires, and
 * once at Awake so the tooltip starts hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIPeopleAndJobCountTips : TT2_MouseEventBase {

  public enum Type {
    People,
    Job,
    UnlockAreaTarget,
    Reward,
  }

  public RectTransform m_border;
  public GameObject m_grid;
  public Image m_totalIcon;
  public Text m_totalPeopleTitle;
  public Text m_totalPeopleValue;
  public Image m_compareIcon;
  public Text m_offsetTitle;
  public Text m_offsetValue;
  public GameObject m_adviceObj;
  public Text m_adviceTx;

  public int m_showTime = 3;
  public float m_offset;

  private CommonTimer m_timer;
  private Canvas m_canvas;
  /// <summary>
  /// The default text is replaced at Awake by VALUE3 of server constant 24001.
  /// </summary>
  private string m_rewardTips = "获得奖励";
  private Transform m_followObj;

  protected override void Awake_Inherit() {
    base.Awake_Inherit();

    m_rewardTips = DICT_SERVER_CONSTANT.Para[24001].VALUE3;
    Hide();
  }

  protected override void OnPointerClick_Inherit(PointerEventData eventData) {
    Hide();
  }

  public void SetData(Type type, Transform itemObj, int totalValue, int compareValue) {
    TT2Helper.SetText(m_totalPeopleValue, totalValue);
    // Clamped at zero. For example, total 12 and compare 7 show 5, while total 10 and compare 12
    // show 0.
    int offset = Mathf.Max(totalValue - compareValue, 0);
    TT2Helper.SetText(m_offsetValue, offset);

    // The first three types show the grid and hide the advice text. Reward does the reverse. Any
    // other value changes only the two numbers.
    switch (type) {
    case Type.People:
      TT2Helper.SetGameObjectActive(m_grid, true);
      TT2Helper.SetText(m_totalPeopleTitle, "人口总数");
      TT2Helper.SetText(m_offsetTitle, "空闲人口");
      TT2Helper.LoadSprite(m_totalIcon, TT2Helper.GetPrefabIcon(5010001));
      TT2Helper.LoadSprite(m_compareIcon, TT2Helper.GetPrefabIcon(5010006));
      TT2Helper.SetGameObjectActive(m_adviceTx.gameObject, false);
      break;
    case Type.Job:
      TT2Helper.SetGameObjectActive(m_grid, true);
      TT2Helper.SetText(m_totalPeopleTitle, "工作岗位");
      TT2Helper.SetText(m_offsetTitle, "空闲岗位");
      TT2Helper.LoadSprite(m_totalIcon, TT2Helper.GetPrefabIcon(5010005));
      TT2Helper.LoadSprite(m_compareIcon, TT2Helper.GetPrefabIcon(5010007));
      TT2Helper.SetGameObjectActive(m_adviceTx.gameObject, false);
      break;
    case Type.UnlockAreaTarget:
      TT2Helper.SetGameObjectActive(m_grid, true);
      TT2Helper.SetText(m_totalPeopleTitle, "开荒目标");
      TT2Helper.SetText(m_offsetTitle, "欠缺人数");
      TT2Helper.SetGameObjectActive(m_adviceTx.gameObject, false);
      TT2Helper.LoadSprite(m_totalIcon, TT2Helper.GetPrefabIcon(5010001));
      TT2Helper.LoadSprite(m_compareIcon, TT2Helper.GetPrefabIcon(5010006));
      break;
    case Type.Reward:
      TT2Helper.SetGameObjectActive(m_grid, false);
      TT2Helper.SetGameObjectActive(m_adviceTx.gameObject, true);
      TT2Helper.SetText(m_adviceTx, m_rewardTips);
      break;
    default:
      break;
    }

    // The target must be stored before Show, which moves the tooltip to it.
    m_followObj = itemObj;
    SetTimer();
    Show();
  }

  /// <summary>
  /// Stops any running timer first, so calling SetData again restarts the countdown from
  /// m_showTime.
  /// </summary>
  private void SetTimer() {
    if (m_timer != null) {
      m_timer.Stop();
      m_timer = null;
    }

    m_timer = new CommonTimer(m_showTime, null, false, () => {
      Hide();
    });
  }

  private void Show() {
    TT2Helper.SetGameObjectActive(gameObject, true);
    // The position is copied once on show, not each frame, so the tooltip does not follow later
    // movement.
    if (m_followObj != null) {
      transform.position = m_followObj.position;
    }
    UpdatePosition();
  }

  public void Hide() {
    if (m_timer != null) {
      m_timer.Stop();
      m_timer = null;
    }
    TT2Helper.SetGameObjectActive(gameObject, false);
  }

  /// <summary>
  /// First zeroes the border's local x. Then, in canvas space, it pushes the border right or left
  /// until it fits the canvas width, plus m_offset. Example: canvas width 1000 gives xDt 500 and
  /// border width 200 gives bgXDt 100; at x = -450 the left edge is -550, so x becomes -450 + 50 +
  /// m_offset.
  /// </summary>
  private void UpdatePosition() {
    Vector3 pos = m_border.transform.localPosition;
    pos.x = 0;
    m_border.transform.localPosition = pos;

    // The canvas is looked up once and cached. With no parent canvas, only the x reset is applied.
    if (m_canvas == null) {
      m_canvas = GetComponentInParent<Canvas>();
    }

    if (m_canvas != null) {
      pos = m_canvas.transform.InverseTransformPoint(m_border.transform.position);
      float xDt;
      float bgXDt;

      var r = m_canvas.GetComponent<RectTransform>().rect;
      xDt = r.size.x / 2;
      bgXDt = m_border.rect.size.x / 2;
      if (pos.x - bgXDt < -xDt) {
        pos.x += Mathf.Abs(pos.x - bgXDt + xDt) + m_offset;
      } else if (pos.x + bgXDt > xDt) {
        pos.x -= Mathf.Abs(pos.x + bgXDt - xDt) + m_offset;
      }
      pos = m_canvas.transform.TransformPoint(pos);

      m_border.transform.position = pos;
    }

  }

}
