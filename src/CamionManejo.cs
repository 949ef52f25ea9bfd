/*
 * Drives the truck each physics step. Engine RPM comes from the front wheels and the current gear,
 * ShiftGears picks a gear from it, and the pedal, lever and steering-wheel objects set torque,
 * brakes and steer angle on the wheel colliders. Parking at WinPoint calls LevelManager.Win, and
 * other contacts call GameOver.
 */
using UnityEngine;

[System.Serializable]
public class CamionManejo : MonoBehaviour {

	public LevelManager levelManager;
	
	//CENTRO DE GRAVEDAD
	public Transform CenterOfMass;
	
	//VOLANTE
	public RotableGui volante;
	
	public PedalAcelerador pedalAcelerador;
	public PedalFreno pedalFreno;
	
	public PalancaCambios palancaCambios;
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;
	
	//SONIDOS
	public AudioClip CrashSound;
	
	//CAJA DE CAMBIOS
	public float[] GearRatio;
	public int CurrentGear = 0;
	public int MaxSpeedFwd = 6, MaxSpeedRev = 3;

	//RPM
	public float EngineTorque = 230.0f;
	public float MaxEngineRPM = 3000.0f;
	public float MinEngineRPM = 1000.0f;
	private float EngineRPM = 0.0f;
	
	//FRENO
	public float BrakeTorque = 1000;
	
	//TRAILER
	public bool AttachedTrailer;
	
	
	void Start(){
		
		rigidbody.centerOfMass = CenterOfMass.localPosition;
	}

	void FixedUpdate () {
				
		// Example: front wheels at 100 and 110 rpm with a ratio of 4 give 420 engine RPM.
		EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm)/2) * GearRatio[CurrentGear];
		ShiftGears();
		
		//SONIDOS DEL MOTOR PITCH
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		// Pitch is 1 plus RPM over MaxEngineRPM, so 1500 of 3000 gives 1.5, capped here at 2.
		if (audio.pitch > 2.0f)
			audio.pitch = 2.0f;
		
		//ACELERACION ADELANTE
		if(palancaCambios.palancaReversa == false){
		
			// Only the middle wheels are driven, with torque equal to EngineTorque divided by the
			// ratio, so 230 with a ratio of 2 gives 115 times the pedal value.
			MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;
			MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward;
			
			// Above the speed cap, torque is cut to zero for this step, not reduced.
			if(rigidbody.velocity.magnitude > MaxSpeedFwd){
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}

		}
		
		//ACELERACION REVERSA
		
		if(palancaCambios.palancaReversa == true){
			
		MiddleLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * pedalAcelerador.forward *-1;
		MiddleRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) *pedalAcelerador.forward *-1;
		
		if(rigidbody.velocity.magnitude > MaxSpeedRev){
				MiddleLeftWheel.motorTorque = 0;
				MiddleRightWheel.motorTorque = 0;
			}
		}
		
		//FRENO
		MiddleLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		MiddleRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		
		// With neither pedal pressed, a 50 brake torque keeps the truck from rolling.
		if(pedalAcelerador.forward == 0 && pedalFreno.brake == 0){
			MiddleLeftWheel.brakeTorque = 50;
			MiddleRightWheel.brakeTorque = 50;
		}	
		
		//VOLANTE
		FrontLeftWheel.steerAngle = -volante.angle/5;
		// Both front wheels share the steering-wheel angle divided by 5 and negated, so an angle
		// of 100 gives -20.
		FrontRightWheel.steerAngle = -volante.angle/5;

		
		//FIN NIVEL
		if(LevelManager.gameEnded == true){
			// Runs after the pedal braking, so a finished level always gets full BrakeTorque.
			MiddleLeftWheel.brakeTorque = BrakeTorque;
			MiddleRightWheel.brakeTorque = BrakeTorque;
		}
		
		
	}
	
	/// <summary>
	/// On reaching MaxEngineRPM it takes the first gear from index 0 that keeps the front-left
	/// wheel below that maximum. On falling to MinEngineRPM it takes the first gear from the end
	/// that lifts it above the minimum. If no gear fits, CurrentGear stays as it was.
	/// </summary>
	public virtual void ShiftGears () {
		
		int i;
		
		//PASAR MARCHA ADELANTE 
		if (EngineRPM >= MaxEngineRPM){
			i = CurrentGear;
			
			for(int t=0; t<GearRatio.Length; t++){
				if (FrontLeftWheel.rpm * GearRatio[t] < MaxEngineRPM){
					i = t;
					break;
				}			
			}
			CurrentGear = i;
		}		
		
		//BAJAR MARCHA ADELANTE 
		if (EngineRPM <= MinEngineRPM){
			i = CurrentGear;
			
			for(int t=GearRatio.Length-1; t>=0; t--){
				if (FrontLeftWheel.rpm * GearRatio[t] > MinEngineRPM){
					i = t;
					break;
				}			
			}
			CurrentGear = i;
		}
		
		
	}
	
	void OnTriggerStay(Collider other){

		// NextLevel
		if(other.name== "WinPoint"){
			
			// The truck must be nearly stopped, the level unfinished, and the trailer attached
			// when the level requires it.
			if (rigidbody.velocity.magnitude < 0.001f && LevelManager.gameEnded == false){
				
			if(levelManager.requireTrailerToWin == false){
					levelManager.Win();
					return;
				}else{				
					if(AttachedTrailer == false){
						return;
					}else{
						levelManager.Win();
						return;
					}
				}	
			}
		}
		
	}
	
	void OnCollisionEnter(Collision collision) {
       if(collision.collider.name != "Ground" && collision.collider.name != "Acoplado" && LevelManager.gameEnded == false){
		audio.PlayOneShot(CrashSound);
					if (Application.systemLanguage.ToString() == "Chinese") {
					levelManager.GameOver("你 撞 车 了 ， 重 新 开 始 吧 ！");
					} else {
							levelManager.GameOver("Oh no, you have crashed!");
					}
	}
	}
}
