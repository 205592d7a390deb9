/*
 * Builds one drawable shape under this object and skins it with a background and a shape texture.
 * createMeshesProperties is the entry point: for the "MeshCollider" type it builds a mesh from the
 * given vertices plus the stored UVs and Triangles. For any other type it instantiates a Shape
 * prefab and sizes a primitive collider from the numeric arguments. Either way it then fills
 * material slots 0 and 1 and moves this object to a fixed position.
 */
using UnityEngine;

public class SHW_DS_CreateMeshes : MonoBehaviour {
	public Vector2[] UVs;
	public int[] Triangles;
	public Material shapeMeshMat;
	public GameObject parentDrawingObj;
	
	public void createMeshesProperties(int shapeIndex, string shapeName, string imageName, string type, float xSize, float ySize, float radius, float xCenter,  float yCenter, Vector3[] vertices)
	{
		// Only the exact string "MeshCollider" takes the procedural path; any other value is added
		// as a component by name and configured in setPropertiesOfShape.
		if(type == "MeshCollider"){
			createMeshWithSize(shapeName, shapeIndex.ToString(), type, vertices);
		}else{
			setPropertiesOfShape(shapeName, shapeIndex.ToString(), type, xSize, ySize, radius, xCenter, yCenter);
		}
		
		
		// The image name is appended directly to the skin path prefix, so it must carry no leading
		// separator of its own.
		string skinImgPath = SHW_DS_Constants._NewSkinShapes + imageName;
		
		reskin_cloneTexturesForShape(shapeIndex, skinImgPath);
		// The position is set after the children are built, so their local offsets move together
		// with this object.
		transform.position = new Vector3(0,700,-300);
	}
	
	/// <summary>
	/// Replaces slot index with a new unlit transparent material whose texture is an instantiated
	/// copy of the loaded asset.
	/// </summary>
	public void cloneTexturesForShape(int index, string getPath){
		renderer.materials[index] = new Material(Shader.Find("Unlit/Transparent"));
		renderer.materials[index].shader = Shader.Find("Unlit/Transparent");
		renderer.materials[index].name = "Mat_"+index;

        Texture2D texture_1 = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(getPath)) as Texture2D;

		renderer.materials[index].mainTexture = texture_1;
	}
	
	public void reskin_cloneTexturesForShape(int index, string getPathForShape){
	
		// Slot 0 always receives the shared background texture, and slot 1 receives the shape's
		// skin.
		renderer.materials[0] = new Material(Shader.Find("Unlit/Transparent"));
		renderer.materials[0].shader = Shader.Find("Unlit/Transparent");
		renderer.materials[0].name = "Mat_0";

        Texture2D texture_1 = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._NewSkinShapes + "drawing-bg")) as Texture2D;
		renderer.materials[0].mainTexture = texture_1;
		
		renderer.materials[1] = new Material(Shader.Find("Unlit/Transparent"));
		renderer.materials[1].shader = Shader.Find("Unlit/Transparent");
		renderer.materials[1].name = "Mat_1";

        // Unlike the background, the skin texture is used as loaded, without Instantiate.
        Texture2D texture_2 = LoadLocalGame.getAssetAccordingToAvailableResource(getPathForShape) as Texture2D;
		renderer.materials[1].mainTexture = texture_2;
	}
	
	/// <summary>
	/// Triangles must index only within newVertices, and UVs must have one entry per vertex for the
	/// mesh to accept them.
	/// </summary>
	void createMeshWithSize(string shapeName, string shapeName_Indexes, string colliderName, Vector3[] newVertices){
		GameObject shape = null;
		
		Mesh mesh = new Mesh();
		mesh.name = shapeName;
		mesh.vertices = newVertices;
		mesh.uv = UVs;
		mesh.triangles = Triangles;
		mesh.RecalculateNormals();
		
		// Create the shape and make it a child of this gameobject.
		shape = new GameObject(shapeName_Indexes);

		MeshFilter meshFilter = (MeshFilter)shape.AddComponent(typeof(MeshFilter));
		shape.AddComponent(typeof(MeshRenderer));
		shape.renderer.material = shapeMeshMat;
		
		meshFilter.sharedMesh = mesh;
		
		mesh.RecalculateBounds();
		
		// The component is added by its type name; callers only reach here with "MeshCollider", so
		// the cast holds.
		MeshCollider collider = (MeshCollider)shape.AddComponent(colliderName);
		collider.sharedMesh = mesh;
		
		shape.transform.parent = transform;
		// The z offset depends on the index, e.g. index "3" gives z = -25 - 3 = -28; int.Parse
		// succeeds because the string comes from an int.
		shape.transform.localPosition = new Vector3(-.5f,-0.70051f,-25 - int.Parse(shapeName_Indexes));
		// This renames the parent, which is this object, to the shape name.
		shape.transform.parent.name = shapeName;
	}
	
	void setPropertiesOfShape(string shapeName, string shapeIndex, string colliderName, float xSize, float ySize, float radius, float xCenter,  float yCenter){
		
		gameObject.name = shapeName;
		Debug.Log("MyShapeName:"+shapeName);
		
		GameObject shape = null;
		
		// Create the shape and make it a child of this gameobject.
        shape = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "Shape")) as GameObject;
		shape.transform.parent = transform;
		shape.transform.localPosition = new Vector3(0, 0, 0);
		shape.transform.localScale = new Vector3(1, 1, 1);
		// Adding by name means the branches below find exactly the collider named in colliderName.
		shape.AddComponent(colliderName);
		
		shape.name = shapeIndex;
		shape.renderer.material.shader = Shader.Find("Unlit/UnlitAlphaWithFade");
		
		Debug.Log("ShapeObjName:"+shape.name);
		// Collider names other than these three keep their default dimensions.
		if(colliderName == "BoxCollider"){
			BoxCollider newBox = shape.gameObject.GetComponent<BoxCollider>();
			newBox.size = new Vector3(xSize, ySize, 1);
			newBox.center = new Vector3(xCenter, yCenter, 0);
		}
		else if(colliderName == "CapsuleCollider"){
			CapsuleCollider newCapsule = shape.gameObject.GetComponent<CapsuleCollider>();
			newCapsule.height = ySize;
			// The capsule takes its radius from xSize, not from the radius argument.
			newCapsule.radius = xSize;
		}
		else if(colliderName == "SphereCollider"){
			SphereCollider newCircle = shape.gameObject.GetComponent<SphereCollider>();
			newCircle.radius = radius;
			// Only the shape named "Heart" has its sphere centre pushed to z = 300.
			if(shapeName == "Heart"){
				newCircle.center = new Vector3(xCenter, yCenter, 300);
			}else{
				newCircle.center = new Vector3(xCenter, yCenter, 0);
			}
		}
	}
	
	public void destroyShape(){ 
		// Destroying this object also removes every child shape created above.
		Destroy(transform.gameObject);
	}
}
