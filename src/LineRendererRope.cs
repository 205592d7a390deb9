using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(LineRenderer))]
public class LineRendererRope : MonoBehaviour 
{
    // The object the rope will be attached to
    public Transform target;
    // UP TO YOU
    public float lineWidth;
    // UP TO YOU: 0.0f - 1.0f
    public float resolution = 0.5f;
    // UP TO YOU
    public float ropeDrag = 0.1f;
    // UP TO YOU
    public float ropeMass = 0.1f;
    public float ropeColRadius = 0.5f;
    // UP TO YOU
    public Vector3 swingAxis = new Vector3(1.0f, 1.0f, 1.0f);
    // UP TO YOU
    public float lowTwistLimit = -100.0f;
    // UP TO YOU
    public float highTwistLimit = 100.0f;
    // UP TO YOU
    public float swing1Limit = 20.0f;

    // THIS STORE THE SEGMENTS POSITIONS
    private Vector3[] segmentPos;
    // THIS STORE GAMEOBJECTS EACH JOINT
    private GameObject[] joints;
    // THIS STORE CURRENT LINERENDERER
    private LineRenderer line;
    // THIS STORE HOW MANY SEGMENT
    private int segments;
    // THE ROPE INDICATOR
    private bool rope;
    // MATERIAL FOR FOR LINE RENDERER
    private Material ropeMaterial;
    // Use this for initialization
    void Awake()
    {
        line = gameObject.GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// Runs after Update so the line follows this frame's joint positions. The end vertices track
    /// this object and the target rather than their joints.
    /// </summary>
    void LateUpdate()
    {
        // IF ROPE IS INSTANTIATED
        if (rope)
        {
            for (int i = 0; i < segments; i++)
            {
                // Line follow first node
                if (i == 0)
                    line.SetPosition(i, transform.position);
                // Line follow target node
                else if (i == (segments - 1))
                    line.SetPosition(i, target.position);
                // Line follow elements node
                else
                    line.SetPosition(i, joints[i].transform.position);
            }
            line.enabled = true;
        }
        else
        {
            line.enabled = false;
        }
    }

    public void BuildRopeOfColor(int ropeColor)
    {
		// 0 selects red. Any other value selects green.
		if (ropeColor ==  0) //Red
			ropeMaterial = LoadLocalGame.getAssetAccordingToAvailableResource ("WhatElseStartWith/Materials/WhatElseStartWith_RopeRed") as Material;
		else
			ropeMaterial = LoadLocalGame.getAssetAccordingToAvailableResource ("WhatElseStartWith/Materials/WhatElseStartWith_RopeGreen") as Material;

		Debug.Log ("ropeMaterial " + ropeMaterial);
        BuildRope();
    }
    // THIS OF COURSE BUILD THE LIJNES
    void BuildRope()
    {
        // HOLD THE LINE
        line = gameObject.GetComponent<LineRenderer>();
        // HOW MANY SEGMENTS
        segments = Mathf.Max(2, (int)(Vector3.Distance(transform.position, target.position) * resolution));
        line.SetVertexCount(segments);
        line.material = ropeMaterial;
        line.SetWidth(lineWidth, lineWidth);

        // INITIALIZE THE ARRAY
        segmentPos = new Vector3[segments];
        joints = new GameObject[segments];

        // FIRST AND END SEGMENT
        segmentPos[0] = transform.position;
        segmentPos[segments - 1] = target.position;

        // OTHER SEGMENTS
        int count = (segments - 1);
        // Even spacing. Five vertices over 10 units puts them 2.5 apart, and the loop reproduces
        // both end positions.
        Vector3 ropeStep = (target.position - transform.position) / count;
        for (int i = 0; i < segments; i++)
        {
            Vector3 pos = ropeStep * i + transform.position;
            segmentPos[i] = pos;
            // Joints must be built in increasing order, because each one connects to the previous
            // joint's rigidbody.
            AddJointPhysics(i);
        }

        // ATTACH OBJECT TO THE ROPE
        var charJoint = target.gameObject.AddComponent<CharacterJoint>();
        charJoint.connectedBody = joints[joints.Length - 1].transform.rigidbody;
        charJoint.swingAxis = swingAxis;
        // The joint limits are structs returned by copy, so each one is read, changed and assigned
        // back.
        var low = charJoint.lowTwistLimit;
        low.limit = lowTwistLimit;
        charJoint.lowTwistLimit = low;

        var high = charJoint.highTwistLimit;
        high.limit = highTwistLimit;
        charJoint.highTwistLimit = high;

        var air = charJoint.swing1Limit;
        air.limit = swing1Limit;
        charJoint.swing1Limit = air;
        
        // Parents the target after the joint is set, so it moves with this object. The line is
        // drawn only once rope is true.
        target.parent = transform;
        rope = true;
    }

    // THIS ADD THE JOINT TO THE ROPE
    void AddJointPhysics(int n)
    {
        // JOINT OBJECT INSTANT
        joints[n] = new GameObject("Joint_" + n);
        joints[n].transform.parent = transform;

        // PHYSX
        var rigidbody = joints[n].AddComponent<Rigidbody>();
        var collider = joints[n].AddComponent<BoxCollider>();
        var joint = joints[n].AddComponent<CharacterJoint>();
        joint.swingAxis = swingAxis;
        var low = joint.lowTwistLimit;
        low.limit = lowTwistLimit;
        joint.lowTwistLimit = low;

        var high = joint.highTwistLimit;
        high.limit = highTwistLimit;
        joint.highTwistLimit = high;

        var air = joint.swing1Limit;
        air.limit = swing1Limit;
        joint.swing1Limit = air;

        joints[n].transform.position = segmentPos[n];

        rigidbody.drag = ropeDrag;
        rigidbody.mass = ropeMass;
        // Leaves rotation only about z, so the rope swings in the screen plane.
        rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

        collider.size = new Vector3(4.5f, lineWidth, 1.5f);

        // The first joint hangs from this object's Rigidbody, which RequireComponent guarantees.
        if (n == 0)
            joint.connectedBody = transform.rigidbody;
        else
            joint.connectedBody = joints[n - 1].rigidbody;
    }

    // THIS HAS DESTROYED THE ROPE
    void DestroyRope()
    {
        // Cleared first so LateUpdate hides the line and stops reading the array, which is reset
        // to empty below.
        rope = false;
        for (int i = 0; i < joints.Length; i++)
        {
            Destroy(joints[i]);
        }
        // RESET ROPE
        segmentPos = new Vector3[0];
        joints = new GameObject[0];
        segments = 0;
    }
}
