/*
 * Drives a loading panel: a single instance registers a show/hide callback with Loading.Instance,
 * steps the shared progress one percent per frame, and copies that value onto the slider while the
 * panel is active.
 */
using UnityEngine;
using System.Collections;

public class LoadingObj : MonoBehaviour 
{
		public GameObject obj;
		public UISlider loadSlider;
		public static LoadingObj loadobj;
		Animator anim ;
		/// <summary>
		/// Keeps one instance: a later copy disables and destroys itself before registering, so the
		/// callback is registered only once.
		/// </summary>
		void Awake() {
				if (loadobj != null) {
						enabled = false;
						Destroy(gameObject);
						return;
				}
				loadobj = this;
				Loading.Instance.registerLoadingUI(ShowLoadUI);
		}

		void Update() {
				if (obj.activeInHierarchy)
						loadSlider.value = Loading.Instance.Progress;
		}
		void ShowLoadUI(object data) {
				if (obj != null) {   
						bool isactive = (bool)data;
						StartCoroutine(LoadUI(isactive));
				}
		}
		IEnumerator LoadUI(bool isactive) {
				if (isactive) {
						obj.SetActive(isactive);
						loadSlider.value = 0;
						Loading.Instance.SetLoadProgress(0);
						float curprogress = Loading.Instance.Progress;
						// Progress was just reset to 0, so this starts at 1, and the loop sets
						// 0.02 up to 0.40, one step per frame.
						int displayProgress = (int)(curprogress * 100) + 1;
						while (displayProgress < 40) {
								displayProgress++;
								Loading.Instance.SetLoadProgress(displayProgress / 100f);
								yield return new WaitForEndOfFrame();
						}
						
				} else if (obj.active != isactive) {
						float curprogress = Loading.Instance.Progress;
						int displayProgress = (int)(curprogress * 100) + 1;
						while (displayProgress < 99) {
								displayProgress++;
								Loading.Instance.SetLoadProgress(displayProgress / 100f);
								yield return new WaitForEndOfFrame();
						}
						obj.SetActive(isactive);
				}
		}

}
