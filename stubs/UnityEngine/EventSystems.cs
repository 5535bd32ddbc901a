// Stand-in for Unity's event system types (Unity itself is not rebuilt here). The event system calls
// the pointer handlers through these interfaces.
namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IPointerEnterHandler {
		void OnPointerEnter (PointerEventData eventData);
	}

	public interface IPointerExitHandler {
		void OnPointerExit (PointerEventData eventData);
	}

	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
		public virtual void OnPointerEnter (PointerEventData eventData) {
		}

		public virtual void OnPointerExit (PointerEventData eventData) {
		}
	}
}
