using UnityEngine;

/// <summary>
/// A layer of pages side by side. A tap reports the item of the layer under it; while touch is
/// enabled a swipe of an eighth of a page or more moves to the neighbouring page and reports the
/// page it ends on.
/// </summary>
public class ICC_ScrollLayer : MonoBehaviour
{
	public enum ICCScrollType
	{
		kICCScrollTypeHorizontal,
		kICCScrollTypeVertical
	}

	public delegate void ICCScrollDidTapOnGameObjectEventHandler(ICC_ScrollLayer scrollLayer, GameObject tappedObject);
	public delegate void ICCScrollDidEndEventHandler(ICC_ScrollLayer scrollLayer, Vector2 location, ICC_Page page);

	public event ICCScrollDidTapOnGameObjectEventHandler OnICCScrollDidTapOnGameObject;
	public event ICCScrollDidEndEventHandler OnICCScrollDidEnd;

	public bool isTouchEnabled = true;
	public ICC_Page[] pages;
	public float width;
	public float height;
	public ICCScrollType scrollType;
	public int currentPage;
	Vector2 dragStart;

	public static ICC_ScrollLayer CreateScrollLayer(string name, ICC_Page[] pages, float width, float height, Vector3 position, ICCScrollType scrollType, int startPage)
	{
		GameObject layerObject = new GameObject(name);
		layerObject.transform.position = position;
		ICC_ScrollLayer layer = layerObject.AddComponent<ICC_ScrollLayer>();
		layer.pages = pages;
		layer.width = width;
		layer.height = height;
		layer.scrollType = scrollType;
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].pageNo = i + 1;
			pages[i].transform.parent = layerObject.transform;
		}
		layer.ShowPage(startPage);
		return layer;
	}

	void OnEnable()
	{
		FingerGestures.OnTap += OnTap;
		FingerGestures.OnFingerDragBegin += OnDragBegin;
		FingerGestures.OnFingerDragEnd += OnDragEnd;
	}

	void OnDisable()
	{
		FingerGestures.OnTap -= OnTap;
		FingerGestures.OnFingerDragBegin -= OnDragBegin;
		FingerGestures.OnFingerDragEnd -= OnDragEnd;
	}

	public void GotoNextPage()
	{
		ShowPage(currentPage + 1);
	}

	void ShowPage(int page)
	{
		currentPage = Mathf.Clamp(page, 0, pages.Length - 1);
		for (int i = 0; i < pages.Length; i++)
			pages[i].transform.localPosition = Step() * (i - currentPage);
	}

	Vector3 Step()
	{
		return scrollType == ICCScrollType.kICCScrollTypeHorizontal ? new Vector3(width, 0, 0) : new Vector3(0, -height, 0);
	}

	void OnTap(Vector2 fingerPos, int tapCount)
	{
		RaycastHit hit;
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(fingerPos), out hit) || !hit.transform.IsChildOf(transform))
			return;
		if (OnICCScrollDidTapOnGameObject != null)
			OnICCScrollDidTapOnGameObject(this, hit.collider.gameObject);
	}

	void OnDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
	{
		dragStart = startPos;
	}

	void OnDragEnd(int fingerIndex, Vector2 fingerPos)
	{
		if (!isTouchEnabled)
			return;
		Vector3 step = Step();
		// How far the finger went against the page step, in pages: a swipe left shows the next page.
		Vector2 moved = fingerPos - dragStart;
		float pagesMoved = -(moved.x * step.x + moved.y * step.y) / step.sqrMagnitude;
		if (Mathf.Abs(pagesMoved) < 0.125f)
			return;
		ShowPage(currentPage + (pagesMoved > 0 ? 1 : -1));
		if (OnICCScrollDidEnd != null)
			OnICCScrollDidEnd(this, fingerPos, pages[currentPage]);
	}
}
