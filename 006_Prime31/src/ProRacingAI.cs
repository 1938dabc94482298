/*
 * Produces throttle, brake and steering for an AI car each physics step by following a precomputed
 * racing line. Init must run first: it loads racing lines from JSON assets or the scene, samples
 * each into nodes roughly marginOfError apart and builds a KD-tree over them, and
 * currentRacingLine then selects which line the track getters read. GetInput finds the nearest
 * node, turns its index into a 0–1 track fraction, looks ahead along the line and combines speed
 * bands, steering, track-limit correction, drift handling and respawn timers into the
 * InputParameters it is given. The fields it updates feed Respawn, Draw's gizmos and the lap,
 * drift and off-track readouts.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ProRacingAI
{
    /// <summary>
    /// When null or empty, Init gathers every BaseRacingLine in the scene instead.
    /// </summary>
    public TextAsset[] racingLineFiles;

    [SerializeField]
    protected int _currentRacingLine;

    public enum Distance { Distance2D, Distance3D };
    public Distance distance;
    public DriverTraits traits;
    public RespawnParameters respawn;

    public float vehicleSize = 5f;
    /// <summary>
    /// Target spacing in world units between sampled nodes; Init divides it by track length to get
    /// the step fraction.
    /// </summary>
    public float marginOfError = 1f;

    /// <summary>
    /// One entry per loaded racing line, indexed by currentRacingLine; the protected getters below
    /// read only the selected entry.
    /// </summary>
    protected List<RacingLineInformation> racingLineInformation;
    protected Transform transform;
    protected Rigidbody rigidbody;
    // Respawn
    protected float timeStuck;
    /// <summary>
    /// Both respawn timers grow by Time.fixedDeltaTime per GetInput call and reset to zero when
    /// their condition clears or in Respawn.
    /// </summary>
    protected float timeWrongWay;
    // Drift
    protected float _driftingTime;
    // Position
    protected float previousTrackPercentage = -1f;
    /// <summary>
    /// Track fraction from the previous GetInput call, starting at 0; a change of more than 0.1
    /// between calls is counted as a lap or logged as an error.
    /// </summary>
    protected float _oldTrackPercentage;
    protected float _trackPercentage;
    protected bool _isOutOfTrack;
    protected float _racingLineDistance;
    protected int _labNumber;
    /// <summary>
    /// Counts wrong-way episodes, not frames: it rises only on the call where the wrong-way timer
    /// starts from zero.
    /// </summary>
    protected int _wrongWayCount;
    // Gizmos
    protected Vector3 originPosition = Vector3.zero;
    /// <summary>
    /// Last positions recorded by GetInput and drawn by Draw; in 2D mode they are flattened to the
    /// car's height.
    /// </summary>
    protected Vector3 currentNodePosition = Vector3.zero;
    protected Vector3 destinationPosition = Vector3.zero;
    protected Quaternion originRotation = Quaternion.identity;
    protected Quaternion currentNodeRotation = Quaternion.identity;

    // Input parameters
    public class InputParameters
    {
        public float throttle;
        public float brake;
        public float steering;
    }

    /// <summary>
    /// Per-line cache built by Init: nodes is the line sampled at every step of track fraction, and
    /// nodeTree holds the same positions in the same order, so a nearest-neighbour index is also a
    /// node index.
    /// </summary>
    protected class RacingLineInformation
    {
        public BaseRacingLine racingLine;
        public List<RacingLineNode> nodes;
        public KDTree nodeTree;
        public float trackLength;
        public float step;
    }

    public int currentRacingLine
    {
        get { return _currentRacingLine; }
        // Stores -1 when no lines are loaded, otherwise clamps into range, e.g. 5 with three lines
        // becomes 2. Resetting previousTrackPercentage makes GetInput and Respawn locate the car
        // afresh on the new line instead of continuing from a fraction of the old one.
        set
        {
            _currentRacingLine = -1;
            if (racingLineInformation != null && racingLineInformation.Count > 0)
            {
                _currentRacingLine = Mathf.Clamp(value, 0, (racingLineInformation.Count - 1));
            }
            previousTrackPercentage = -1f;
        }
    }

    public float driftingTime
    {
        get { return _driftingTime; }
    }

    public bool isOutOfTrack
    {
        get { return _isOutOfTrack; }
    }

    public float racingLineDistance
    {
        get { return _racingLineDistance; }
    }

    public float trackPercentage
    {
        get { return _trackPercentage; }
    }

    public int labNumber
    {
        get { return _labNumber; }
    }

    public int wrongWayCount
    {
        get { return _wrongWayCount; }
    }

    // Track information
    protected BaseRacingLine racingLine
    {
        get
        {
            // Each track getter yields null or 0 before Init has run or while the selection is -1;
            // GetInput checks nodeTree for this.
            if (racingLineInformation != null && currentRacingLine >= 0 && currentRacingLine < racingLineInformation.Count)
            {
                return racingLineInformation[currentRacingLine].racingLine;
            }
            return null;
        }
    }

    protected List<RacingLineNode> nodes
    {
        get
        {
            if (racingLineInformation != null && currentRacingLine >= 0 && currentRacingLine < racingLineInformation.Count)
            {
                return racingLineInformation[currentRacingLine].nodes;
            }
            return null;
        }
    }

    protected KDTree nodeTree
    {
        get
        {
            if (racingLineInformation != null && currentRacingLine >= 0 && currentRacingLine < racingLineInformation.Count)
            {
                return racingLineInformation[currentRacingLine].nodeTree;
            }
            return null;
        }
    }

    protected float step
    {
        get
        {
            if (racingLineInformation != null && currentRacingLine >= 0 && currentRacingLine < racingLineInformation.Count)
            {
                return racingLineInformation[currentRacingLine].step;
            }
            return 0f;
        }
    }

    protected float trackLength
    {
        get
        {
            if (racingLineInformation != null && currentRacingLine >= 0 && currentRacingLine < racingLineInformation.Count)
            {
                return racingLineInformation[currentRacingLine].trackLength;
            }
            return 0f;
        }
    }

    // API methods
    public void Draw()
    {
      _Draw();
    }

    public void Init(Rigidbody r)
    {
        _Init(r);
    }

    public void Respawn()
    {
        _Respawn();
    }

    public void GetInput(InputParameters input)
    {
      _GetInput(input);
    }

    // Core methods
    protected void _Draw()
    {
        // Nothing is drawn until Init has loaded a line.
        if (racingLine != null && nodes != null && nodes.Count > 0)
        {
            Gizmos.color = Color.cyan;
            int count = nodes.Count;
            if (distance == Distance.Distance3D)
            {
                for (int i = 0; i < count - 1; ++i)
                {
                    Gizmos.DrawLine(nodes[i].position, nodes[i + 1].position);
                }
            }
            else
            {
                // In 2D mode the polyline is drawn at the car's last recorded height so it lines
                // up with the flattened vectors drawn below.
                Vector3 previous, current = nodes[0].position;
                current.y = originPosition.y;
                for (int i = 1; i < count; ++i)
                {
                    previous = current;
                    current = nodes[i].position;
                    current.y = originPosition.y;
                    Gizmos.DrawLine(previous, current);
                }
            }

            // Red shows the look-ahead target and blue the nearest sampled node, both from the
            // last GetInput call.
            Gizmos.color = Color.red;
            Gizmos.DrawLine(originPosition, destinationPosition);
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(originPosition, currentNodePosition);
        }
    }

    protected void _Init(Rigidbody r)
    {
        rigidbody = r;
        transform = r.transform;
        racingLineInformation = new List<RacingLineInformation>();
        // Scene racing lines are used only when no JSON assets are assigned.
        if (racingLineFiles == null || racingLineFiles.Length == 0)
        {
            BaseRacingLine[] racingLines = UnityEngine.Object.FindObjectsOfType(typeof(BaseRacingLine)) as BaseRacingLine[];
            foreach (BaseRacingLine racingLine in racingLines)
            {
                RacingLineInformation info = new RacingLineInformation();
                info.racingLine = racingLine;
                racingLineInformation.Add(info);
            }
        }
        else
        {
            foreach (TextAsset racingLineFile in racingLineFiles)
            {
                RacingLineInformation info = new RacingLineInformation();
                // Each asset gets a new GameObject named after it, passed to FromJson.
                info.racingLine = BaseRacingLine.FromJson(racingLineFile.text, new GameObject(racingLineFile.name));
                racingLineInformation.Add(info);
            }
        }
        foreach (RacingLineInformation info in racingLineInformation)
        {
            if (info != null && info.racingLine != null)
            {
                // Compute information
                info.trackLength = Vector3Spline.instance.GetDistance(info.racingLine.racingLinePositionControlPoints, info.racingLine.closedPath, 0f, 1f);
                // Example: a 1000 m line with marginOfError 1 gives step 0.001, so about 1000
                // nodes one metre apart.
                info.step = marginOfError / info.trackLength;
                info.nodes = new List<RacingLineNode>();
                // Samples start at fraction 0 and stop before 1, so on a closed path the last node
                // sits just short of the first.
                for (float i = 0f; i < 1f; i += info.step)
                {
                    info.nodes.Add(info.racingLine.GetNode(i));
                }
                List<Vector3> nodePositions = new List<Vector3>();
                foreach (RacingLineNode node in info.nodes)
                {
                    nodePositions.Add(node.position);
                }
                // Positions are added in node order, which keeps tree indices equal to node
                // indices.
                info.nodeTree = KDTree.MakeFromPoints(nodePositions.ToArray());
            }
        }
        // Self-assignment runs the setter so the serialized index is clamped to the lines just
        // loaded and the shortcut history is cleared.
        currentRacingLine = currentRacingLine;
    }

    protected void _Respawn()
    {
        RacingLineNode node;
        // Prefers the last accepted track fraction, so a car that left or cut the track reappears
        // at its last on-line point; with no history the nearest node is used.
        if (previousTrackPercentage >= 0f)
        {
            node = racingLine.GetNode(previousTrackPercentage);
        }
        else
        {
            int index = nodeTree.FindNearest(transform.position);
            node = nodes[index];
        }
        // Reset time values
        timeStuck = 0f;
        timeWrongWay = 0f;
        // Position
        Vector3 position = node.position;
        // 3D mode places the car relative to the node's height; 2D mode keeps the car's own
        // height, matching the flattened distances used in GetInput.
        if (distance == Distance.Distance3D)
        {
            position.y += respawn.respawnHeightOffset;
        }
        else
        {
            position.y = transform.position.y + respawn.respawnHeightOffset;
        }
        transform.position = position;
        transform.rotation = node.rotation;
        rigidbody.velocity = Vector3.zero;
        rigidbody.angularVelocity = Vector3.zero;
        // Velocities are cleared so the car does not carry its previous momentum into the new
        // pose.
        rigidbody.WakeUp();
    }

    protected void _GetInput(InputParameters input)
    {
        // Without a loaded line the input object is left untouched.
        if (nodeTree == null)
            return;

        int index = nodeTree.FindNearest(transform.position);
        // Example: nearest index 250 with step 0.001 gives fraction 0.25.
        float currentTrackPercentage = index * step;
        // Detect shortcut
        if (previousTrackPercentage >= 0f)
        {
            // Taking the smaller of the gap and one minus the gap treats the line as circular:
            // 0.95 to 0.02 is a gap of 0.07 and is accepted as crossing the start.
            float distanceBetweenPercentage = Mathf.Abs(currentTrackPercentage - previousTrackPercentage);
            if (!respawn.allowShortcuts
              && Mathf.Min(distanceBetweenPercentage, 1f - distanceBetweenPercentage) > 0.1f)
            {
                // A jump over 0.1, such as 0.2 to 0.5, is rejected; the fraction instead advances
                // from the previous one by the distance covered in one fixed step over track
                // length, so cutting across does not move the car forward along the line.
                currentTrackPercentage = previousTrackPercentage + (rigidbody.velocity.magnitude * Time.fixedDeltaTime) / trackLength;
            }
        }
        // Stored every call, so later jumps are measured against the advanced value.
        previousTrackPercentage = currentTrackPercentage;
        // Nodes
        RacingLineNode currentNode = racingLine.GetNode(currentTrackPercentage);
        // This first lookup only supplies lookAheadDistance; the next one replaces it with the
        // sector covering the look-ahead window, so grip, deceleration and look-ahead come from
        // the track ahead.
        TrackSector currentInformation = racingLine.GetTrackInformation(currentTrackPercentage);
        // Stay on track => smoother but overshoot on turns
        currentInformation = racingLine.GetTrackInformation(currentTrackPercentage, currentTrackPercentage + Mathf.Max(0.0001f, (0.5f * currentInformation.lookAheadDistance) * (1f + traits.anticipation)));
        // Grip
        float currentGrip = 0.5f * currentInformation.gripModifier * (1f + traits.speed);
        // Grip, deceleration and look-ahead each scale their modifier by half of one plus a trait:
        // a trait of 0 halves the modifier and 1 keeps it; the 0.0001 floor keeps them positive.
        currentGrip = Mathf.Max(0.0001f, currentGrip);
        // Deceleration
        float currentDeceleration = 0.5f * currentInformation.decelerationModifier * (1f + traits.aggressiveness);
        currentDeceleration = Mathf.Max(0.0001f, currentDeceleration);
        // Look ahead
        float currentLookAheadDistance = 0.5f * currentInformation.lookAheadDistance * (1f + traits.anticipation);
        currentLookAheadDistance = Mathf.Max(0.0001f, currentLookAheadDistance);
        // Drift
        float driftThresholdSin = Mathf.Sin(Mathf.Deg2Rad * traits.driftThreshold);
        float driftBraking = 0.5f * (1f + traits.driftBraking);
        float driftCounterSteering = 0.5f * (1f + traits.driftCounterSteering);
        // Steering sensibility
        float currentSteeringSensibility = 0.5f * (1f + (1f / traits.steeringSensibility));
        // Gravity
        float gravity = Physics.gravity.magnitude;
        // Blend
        float destinationTrackPercentage = currentTrackPercentage + currentLookAheadDistance;
        // Look-ahead is in track-fraction units and is added straight to the current fraction.
        RacingLineNode destinationNode = racingLine.GetNode(destinationTrackPercentage);
        originPosition = transform.position;
        originRotation = transform.rotation;
        destinationPosition = destinationNode.position;
        Vector3 velocity = rigidbody.velocity;
        currentNodePosition = currentNode.position;
        currentNodeRotation = currentNode.rotation;
        Vector3 leftBorderPosition = currentNode.GetLeftBorderPosition();
        Vector3 rightBorderPosition = currentNode.GetRightBorderPosition();
        Vector3 leftWallPosition = currentNode.GetLeftWallPosition();
        Vector3 rightWallPosition = currentNode.GetRightWallPosition();
        if (distance == Distance.Distance2D)
        {
            // Plane
            velocity.y = 0f;
            // 2D mode projects everything onto the horizontal plane at the car's height and keeps
            // only the yaw of both rotations, so slopes do not change angles or distances.
            destinationPosition.y = originPosition.y;
            currentNodePosition.y = originPosition.y;
            leftBorderPosition.y = originPosition.y;
            rightBorderPosition.y = originPosition.y;
            leftWallPosition.y = originPosition.y;
            rightWallPosition.y = originPosition.y;
            Vector3 forward = transform.forward;
            originRotation = Quaternion.LookRotation(new Vector3(forward.x, 0f, forward.z));
            forward = currentNodeRotation * Vector3.forward;
            currentNodeRotation = Quaternion.LookRotation(new Vector3(forward.x, 0f, forward.z));
        }
        // Speed
        float currentSpeed = velocity.magnitude;
        float maxSpeed = MathHelper.GetMaxSpeed(originPosition, originRotation, destinationPosition, destinationNode.maxSpeed, currentGrip, currentDeceleration, gravity);
        // Circle
        float desiredCircleRadius = MathHelper.GetCircleRadius(originPosition, originRotation, destinationPosition);
        // The desired radius is the turn needed to reach the target; the minimum radius is the
        // tightest turn current speed and grip allow.
        float minCircleRadius = MathHelper.GetCircleRadius(currentSpeed, currentGrip, gravity);
        // Angle
        Vector3 desiredDirection = destinationPosition - originPosition;
        Vector3 currentDirection = originRotation * Vector3.forward;
        Vector3 normal = originRotation * Vector3.up;
        float signedAngleToDestination = MathHelper.GetAngle(currentDirection, desiredDirection, normal);
        float angleSign = Mathf.Sign(signedAngleToDestination);
        Vector3 nodeDirection = currentNodeRotation * Vector3.forward;
        Vector3 nodeNormal = currentNodeRotation * Vector3.up;
        Vector3 currentToNodePos = currentNodePosition - originPosition;
        Vector3 currentToLeftBorder = leftBorderPosition - currentNodePosition;
        Vector3 currentToRightBorder = rightBorderPosition - currentNodePosition;
        Vector3 currentToLeftWall = leftWallPosition - currentNodePosition;
        Vector3 currentToRightWall = rightWallPosition - currentNodePosition;
        // Angle from the node's heading to the car's offset from it; its sign tells the side of
        // the line, negative being checked against the left border and wall.
        float angleToCurrentNode = MathHelper.GetAngle(nodeDirection, -currentToNodePos, nodeNormal);
        float distanceToCurrentNode = currentToNodePos.magnitude;
        float distanceToLeftBorder = currentToLeftBorder.magnitude;
        float distanceToRightBorder = currentToRightBorder.magnitude;
        float distanceToLeftWall = currentToLeftWall.magnitude;
        float distanceToRightWall = currentToRightWall.magnitude;
        // Normal driving runs when the target is within 90° of the nose or the car exceeds 10 km/h
        // (speed is in m/s, hence ×3.6); otherwise the slow, facing-away recovery branches below
        // run.
        if ((Mathf.Abs(signedAngleToDestination) < 90f) || (currentSpeed * 3.6f > 10f))
        {
            // Throttle / Brake
            float value1 = 0.90f * maxSpeed;
            // Bands around maxSpeed: full throttle below 90%, throttle fading to zero up to 105%,
            // brake rising to full up to 110%. With maxSpeed 20, 19.5 gives throttle 0.5 and 21.5
            // gives brake 0.5.
            float value2 = 1.05f * maxSpeed;
            float value3 = 1.10f * maxSpeed;
            if (currentSpeed < value1)
            {
                input.throttle = 1f;
                input.brake = 0f;
            }
            else if (value1 <= currentSpeed && currentSpeed < value2)
            {
                input.throttle = Mathf.Lerp(1f, 0f, Mathf.InverseLerp(value1, value2, currentSpeed));
                input.brake = 0f;
            }
            else if (value2 <= currentSpeed && currentSpeed < value3)
            {
                input.throttle = 0f;
                input.brake = Mathf.Lerp(0f, 1f, Mathf.InverseLerp(value2, value3, currentSpeed));
            }
            else
            {
                input.throttle = 0f;
                input.brake = 1f;
            }
            // Steering
            if (minCircleRadius > desiredCircleRadius)
            {
                // The car cannot turn tightly enough, so it steers at full lock toward the target.
                input.steering = Mathf.Sign(signedAngleToDestination);
            }
            else
            {
                // Steering is |sin(angle)| raised to 0.5 × (1 + 1/steeringSensibility), with the
                // angle's sign: sensibility 1 gives exponent 1, so 30° yields 0.5; sensibility 2
                // gives exponent 0.75 and about 0.59.
                input.steering = angleSign * Mathf.Pow(Mathf.Abs(Mathf.Sin(signedAngleToDestination * Mathf.Deg2Rad)), currentSteeringSensibility);
            }
            // Offsets within a quarter of the vehicle size get no track-limit correction.
            if (traits.avoidTrackLimits && distanceToCurrentNode > (vehicleSize / 4f))
            {
                float trackLimitsBrakingRatio = 0.1f * traits.trackLimitsBraking;
                float trackLimitsSteeringRatio = traits.trackLimitsSteering;
                // Correction starts at 75% of the border distance and reaches full strength at 75%
                // of the wall distance; e.g. trackLimitsBraking 1 at halfway scales throttle by
                // 0.95 and brake by 1.05 while steering is pushed back toward the line.
                if (angleToCurrentNode < 0f && distanceToCurrentNode > distanceToLeftBorder * 0.75f)
                {
                    float lerp = Mathf.InverseLerp(distanceToLeftBorder * 0.75f, distanceToLeftWall * 0.75f, distanceToCurrentNode);
                    input.throttle *= Mathf.Lerp(1f, 1f - trackLimitsBrakingRatio, lerp);
                    input.brake *= Mathf.Lerp(1f, 1f + trackLimitsBrakingRatio, lerp);
                    input.steering += Mathf.Lerp(0f, trackLimitsSteeringRatio, lerp);
                }
                else if (angleToCurrentNode > 0f && distanceToCurrentNode > distanceToRightBorder * 0.75f)
                {
                    // Mirror of the left case, pushing steering the other way.
                    float lerp = Mathf.InverseLerp(distanceToRightBorder * 0.75f, distanceToRightWall * 0.75f, distanceToCurrentNode);
                    input.throttle *= Mathf.Lerp(1f, 1f - trackLimitsBrakingRatio, lerp);
                    input.brake *= Mathf.Lerp(1f, 1f + trackLimitsBrakingRatio, lerp);
                    input.steering -= Mathf.Lerp(0f, trackLimitsSteeringRatio, lerp);
                }
            }
        }
        else if (signedAngleToDestination < -float.Epsilon)
        {
            // Slow and facing away: if the nearest node is within 40° of the nose, drive forward
            // at full lock toward the target's side; otherwise brake and steer the opposite way.
            if (Mathf.Abs(MathHelper.GetAngle(currentDirection, currentToNodePos, normal)) < 40f)
            {
                input.throttle = 1f;
                input.brake = 0f;
                input.steering = -1f;
            }
            else
            {
                input.throttle = 0f;
                input.brake = 1f;
                input.steering = 1f;
            }
        }
        else if (signedAngleToDestination > float.Epsilon)
        {
            // Same recovery for a target on the other side, with steering signs swapped.
            if (Mathf.Abs(MathHelper.GetAngle(currentDirection, currentToNodePos, normal)) < 40f)
            {
                input.throttle = 1f;
                input.brake = 0f;
                input.steering = 1f;
            }
            else
            {
                input.throttle = 0f;
                input.brake = 1f;
                input.steering = -1f;
            }
        }
        // Drift
        if (currentSpeed > 4f)
        {
            // Drift is measured only above 4 m/s, as the sine of the angle between the car's nose
            // and its velocity.
            float driftSin = Mathf.Sin(Mathf.Deg2Rad * MathHelper.GetAngle(currentDirection, velocity, normal));
            if (Mathf.Abs(driftSin) > driftThresholdSin)
            {
                // Example: driftBraking trait 1 gives driftBraking 1; a 30° slip (sine 0.5) caps
                // throttle at 0.25 and raises brake to at least 0.25.
                float driftRatio = driftBraking * Mathf.Abs(driftSin);
                input.throttle = Mathf.Min(input.throttle, 0.5f * Mathf.Abs(1 - driftRatio));
                input.brake = Mathf.Max(input.brake, 0.5f * Mathf.Abs(driftRatio));
                // Counter-steer is added in the slip's own sign; the sum is not clamped in this
                // method, so steering can go beyond ±1.
                input.steering += driftCounterSteering * driftSin;
                // Grows by one fixed step per drifting call and resets once slip falls below the
                // threshold or speed drops to 4 m/s or less.
                _driftingTime += Time.fixedDeltaTime;
            }
            else
            {
                _driftingTime = 0f;
            }
        }
        else
        {
            _driftingTime = 0f;
        }
        // Respawn
        if (respawn.respawnOnStuck && currentSpeed < (respawn.maxRespawnSpeed / 3.6f))
        {
            // maxRespawnSpeed is in km/h; dividing by 3.6 compares it with the m/s speed.
            timeStuck += Time.fixedDeltaTime;
        }
        else
        {
            timeStuck = 0f;
        }
        if (respawn.respawnOnWrongWay && Mathf.Abs(signedAngleToDestination) > 90f)
        {
            // Counting only when the timer is zero records one episode per wrong-way stretch.
            if (timeWrongWay == 0f)
            {
                _wrongWayCount++;
            }
            timeWrongWay += Time.fixedDeltaTime;
        }
        else
        {
            timeWrongWay = 0f;
        }
        // Respawns on enough stuck time, enough wrong-way time, or the car passing beyond the wall
        // on its side of the line.
        if ((respawn.respawnOnStuck && timeStuck > respawn.timeStuckTillRespawn)
            || (respawn.respawnOnWrongWay && timeWrongWay > respawn.timeWrongWayTillRespawn)
            || respawn.respawnOutOfLimits && ((angleToCurrentNode < 0f && distanceToCurrentNode > distanceToLeftWall)
            || (angleToCurrentNode > 0f && distanceToCurrentNode > distanceToRightWall)))
        {
            // The readouts below still use values measured before the respawn.
            Respawn();
        }
        _trackPercentage = currentTrackPercentage;
        _racingLineDistance = distanceToCurrentNode;

        // Check finish line
        _isOutOfTrack = ((angleToCurrentNode < 0f && distanceToCurrentNode > distanceToLeftBorder)
            || (angleToCurrentNode > 0f && distanceToCurrentNode > distanceToRightBorder));

        // A change over 0.1 in one call is a discontinuity: going from above 0.9 to below 0.1
        // counts a lap, and any other jump, including backward across the start, only logs an
        // error. As _oldTrackPercentage starts at 0, a car first read at 0.5 logs it once.
        if (Mathf.Abs(_trackPercentage - _oldTrackPercentage) > 0.1f)
        {
            if (_oldTrackPercentage > 0.9f && _trackPercentage < 0.1f)
            {
                _labNumber++;
            }
            else
            {
                Debug.LogError("There is wrong : may be you did not start driving car from start point or you drive in wrong way");
            }
        }

        _oldTrackPercentage = _trackPercentage;
    }
}
