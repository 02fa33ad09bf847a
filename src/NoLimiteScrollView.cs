/*
 * Makes a vertical scroll list look endless by moving children between the two ends of the content
 * while dragging; Start caches the children in their starting order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class NoLimiteScrollView : ScrollRect
{
		public RectTransform[] rectchilds;
		public  void Start()
		{
				rectchilds=new RectTransform[content.childCount];
				for(int i=0;i<content.childCount;i++)
				{
						rectchilds[i]=content.GetChild(i) as RectTransform;
				}
		}
		public override void OnDrag (PointerEventData eventData)
		{
				base.OnDrag (eventData);
				// Dragging up: once the first child's bottom edge, in this rect's local space,
				// lies above the viewport top, the content is repositioned from the second child
				// and the first child becomes the last.
				if(eventData.delta.y>0)
				{
						RectTransform rectone =content.GetChild(0) as RectTransform;
						RectTransform recttwo =content.GetChild(1) as RectTransform;
						float onePos=transform.InverseTransformPoint(rectone.position).y;
						float twoPos=transform.InverseTransformPoint(recttwo.position).y;
						float onePosH=onePos-rectone.sizeDelta.y/2;
						if(onePosH>viewport.sizeDelta.y/2+viewport.localPosition.y)
						{
								content.anchoredPosition=new Vector2(content.anchoredPosition.x,twoPos+recttwo.sizeDelta.y/2);
								rectone.SetAsLastSibling();
						}
				}else if(eventData.delta.y<0)
				{
						RectTransform rectone =content.GetChild(content.childCount-1) as RectTransform;
						RectTransform recttwo =content.GetChild(content.childCount-2) as RectTransform;
						float twoPos=transform.InverseTransformPoint(recttwo.position).y;
						float oneH=transform.InverseTransformPoint(rectone.position).y+rectone.sizeDelta.y/2;
						if(oneH<viewport.localPosition.y-viewport.sizeDelta.y/2)
						{
								content.anchoredPosition=new Vector2(content.anchoredPosition.x,twoPos-recttwo.sizeDelta.y/2);
								rectone.SetAsFirstSibling();
						}
				}

		}
}
