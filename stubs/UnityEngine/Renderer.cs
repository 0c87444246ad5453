// Stand-in for the Unity 4 engine: Renderer; it renders nothing and keeps its materials.
namespace UnityEngine {

	public class Renderer : Component {

		public bool enabled = true;
		public Material[] sharedMaterials = { new Material () };

		public Material sharedMaterial {
			get { return sharedMaterials[0]; }
		}

		public Material material {
			get { return sharedMaterials[0]; }
			set { sharedMaterials[0] = value; }
		}
	}
}
