/*
 * Wires one character's Health, Wepon and AnimatorEvents components together and runs their
 * per-frame work. The constructor subscribes to each component's event: weapon calls become squad
 * animation codes, animator calls become weapon attacks, and a health value at or below zero
 * deactivates the character. updateCall, reached through BasicContext, either moves active types
 * 100 and above toward the target's starting position or turns the others toward the target. It
 * then updates health and passes the last measured distance to the weapon. BasicContext is a thin
 * wrapper that lets callers hold any IBasic.
 */
using UnityEngine;
/// <summary>
///  context class for  basic char details
/// </summary>
public class BasicContext
{
    private IBasic basic;
    /// <summary>
    /// Each method forwards to the wrapped instance without a null check, so a null instance throws
    /// on first use.
    /// </summary>
    public BasicContext(IBasic basicInstance)
    {
        basic = basicInstance;
    }

    public void updateInContext()
    {
        basic.updateCall();
    }

    public GameObject getCharObjInContext()
    {
        return basic.getCharObj();
    }

    public void targetSetInContext(GameObject obj)
    {
        basic.setTargetObj(obj);
    }
}
/// <summary>
/// Contains Main körperfunktionen Movement, Animation, Health implementation
/// </summary>
public class BasicChar:IBasic{

    public delegate int CallFromBasic(int value);
    public event CallFromBasic basicCall;

    private GameObject thisChar;//self character-refer as mp 
    private GameObject targetChar;

    /// <summary>
    /// Fallback look target. It is set to the first target and setTargetObj never changes it, so
    /// the character still faces it while the current target is inactive.
    /// </summary>
    private GameObject sraightLook;//refer as mp

    private float movementSpeed;
    /// <summary>
    /// Last measured distance to the target; it is unchanged while the target is null and is handed
    /// to the weapon every frame.
    /// </summary>
    private float distanceBtw; //get distance of target

    /// <summary>
    /// Below 100, weapon calls become squad animations; active characters at 100 and above walk
    /// toward moveToPoistion instead of turning.
    /// </summary>
    private int charType;//refer as mp

    /// <summary>
    /// Captured once from the first target in initWithValues; later target changes do not move it.
    /// </summary>
    private Vector3 moveToPoistion;
    //components
    private Health health;
    private Wepon wepon;
    private AnimatorEvents animEvents;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="charWithType"></param>
    /// <param name="thisObj"></param>
    /// <param name="targetObj"></param>
	public BasicChar(int charWithType,GameObject thisObj,GameObject targetObj){
        charType = charWithType;
        thisChar = thisObj;
        targetChar = targetObj;
        sraightLook = targetObj;
        initWithValues();
	}
	//components
	void initWithValues()
	{
        // thisChar must carry Health, Wepon and AnimatorEvents. Each event is subscribed before
        // its Init call, so any event raised during setup already reaches this object.
        health = thisChar.GetComponent<Health>();
        health.healthCall += callFromHealth;

		wepon = thisChar.GetComponent<Wepon>();
        wepon.weponCall += callFromWepon;

		animEvents = thisChar.GetComponent<AnimatorEvents>();
        animEvents.animatorCall += callFromAnimator;
        animEvents.InitAnimation(thisChar, charType);
        // InitAnimation has to come first, because code 1 starts a coroutine that uses the cached
        // Animator and the shared delay.
        animEvents.smAnimatorEvents(1);
        // The weapon is type 0 with damage 1, tagged with this character type and using the
        // character object itself as the gun.
        WeponData weponData = new WeponData();
        weponData.typeOfWepon = 0;
        weponData.whoIsUsing = charType;
        weponData.damage = 1f;
        weponData.gunObj = thisChar;

        wepon.InitWepon(weponData);
        wepon.changeTarget(targetChar);

        health.InitHealth(thisChar.transform);

        moveToPoistion = targetChar.transform.position;
        movementSpeed = 1.5f;
    }

	//refer as getSMInAction-but used to get self char no as a whole as a pack for animation manuplations
    public GameObject getCharObj()
    {
        return thisChar;
    }
    public void setTargetObj(GameObject obj)
    {
        targetChar = obj;
    }
    /// <summary>
    /// Turns only on the horizontal plane (y is zeroed). Slerp by Time.deltaTime covers a fraction
    /// of the remaining angle each frame, about 1.7% at 60 fps, so turning slows near the goal.
    /// With no target, the look vector is the character's own position.
    /// </summary>
    void smoothLookAtEnemyObj()
	{
        Vector3 lookAtVector = thisChar.transform.position;
        if (targetChar != null && !targetChar.activeSelf)
        {
            lookAtVector = sraightLook.transform.position - thisChar.transform.position;
        }
		else if (targetChar != null)
		{
            lookAtVector = targetChar.transform.position - thisChar.transform.position;
        }
		lookAtVector.y = 0;
        Quaternion rotation = Quaternion.LookRotation (lookAtVector);
		thisChar.transform.rotation = Quaternion.Slerp (thisChar.transform.rotation, rotation, Time.deltaTime *1f);
        if (targetChar != null)
        {
            distanceBtw = Vector3.Distance(targetChar.transform.position, thisChar.transform.position);
        }
	}
    /// <summary>
    /// Per-frame update of movement, health and weapon
    /// </summary>
	public void updateCall()
	{
        if (charType >= 100 && thisChar.activeSelf)
        {
            // Moves at 1.5 units per second. These characters skip turning, so distanceBtw is not
            // refreshed and the weapon keeps the last value, which is zero if none was ever
            // measured.
            thisChar.transform.position = Vector3.MoveTowards(thisChar.transform.position, moveToPoistion, Time.deltaTime * movementSpeed);
        }
        else
        {
            smoothLookAtEnemyObj();//initial looking
        }        
        if (health != null)
        {
            health.updateInHealth();
        }
        if (wepon != null)
        {
            wepon.updateInWepon(distanceBtw);
        }
    }
    /// <summary>
    /// Type 0 routes to squad animation codes and type 1 to enAnimatorCalls with the message; other
    /// types are ignored.
    /// </summary>
    void playAnimation(int action,int type,string message)
    {
        if (animEvents != null)
        {
            if (type == 0) { animEvents.smAnimatorEvents(action); }
            else if (type == 1) { animEvents.enAnimatorCalls(message, action); }
        }
    }

    //------------------reactions for futher movements-action with different objects
	void reactToWeponCall(int action)//0
	{		
		if (charType < 100) {
            playAnimation(action, 0, string.Empty);
		}
	}

    /// <summary>
    /// ShootNow on AnimatorEvents arrives here, so a shot timed by the animation triggers a weapon
    /// attack with the same number.
    /// </summary>
    int callFromAnimator(int value)
    {
        Debug.Log("Animator " + value);
        wepon.Attack(value);
        return 0;//no use
    }
    //calls
    int callFromWepon(int value)
    {
        Debug.Log("Call from wepon " + value);
        reactToWeponCall(value);//0
        return 0;//no use
    }
    int callFromHealth(float value)
    {
        Debug.Log("Call from health " + value);
        // Zero or less deactivates the character; higher values are only logged.
        if (value <= 0) { thisChar.SetActive(false);}
        return 0;//no use
    }
}
