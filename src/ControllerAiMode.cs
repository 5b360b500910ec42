using UnityEngine;

/// <summary>
/// Moves the player's car along an iTween path. Speed follows the touch input flags, is held at 0
/// before the start and when off the track, and falls to a stop once the race ends. SpeedRatio
/// drives the pitch of the looping sound.
/// </summary>
public class ControllerAiMode : MonoBehaviour        /// <summary>
                                                     /// Script di movimento dell'auto sulla base di un pathcreator: effettua la calcolazione di posizionamento sul tracciato,
                                                     /// aumento progressivo di accelerazione e interfaccia con gli stati del gioco (running, ending).
                                                     /// </summary>
{
    public Transform[] controlPath;               //creiamo un array di trasform per le misurazioni traiettoria attraverso "transform"
    public Transform character;                   // Transform per la posizione della macchina. 
    /// <summary>
    /// Grows past 1 as laps go by; only its fractional part picks the point on the path.
    /// </summary>
    float pathPosition;                           //Posizione corrente dell'auto lungo il path creato durante il livello
    RaycastHit hit;                               //Usato per il raycast 
    float yVelocita;                              /// <summary>
                                                  /// Calcola la gravità posizionando l'auto in maniera verticale.
                                                  /// </summary>
    float yAccelerazione;                         /// <summary>
                                                  /// Calcola l'accelerazione lungo l'asse y.
                                                  /// </summary>

    public static float SpeedRatio;               /// <summary>
                                                  /// Equivalente alla velocità dell'auto, viene usata all'interno dello script del pitch car.
                                                  /// </summary>

    public float Speed;                           /// <summary>
    /// Velocità dell'auto.
    /// </summary>
    public static float MaxSpeed = 100;           /// <summary>
                                                  /// Velocità massima raggiungibile dall'auto.
                                                  /// </summary>
    public static float Acceleration = 0.01F;     /// <summary>
                                                  /// Indica con quanta forza la velocità aumenta.
                                                  /// </summary>
    float rayLength = 5f;                         /// <summary>
                                                  /// Indica la lunghezza massima del raycast: ovvero quanto dista l'auto dal path.
                                                  /// </summary>
    float lookAheadAmount = 0.01f;                /// <summary>
                                                  /// Indica la lettura anticipata per l'orientamento nelle curve. 
                                                  /// </summary>
    public float Deceleration = 10;               /// <summary>
                                                  /// Effettua la decelerazione dell'auto dovuta all'inerzia di frenata (viene sottratta all'accelerazione).
                                                  /// </summary>
    public float inertia = 2;                     /// <summary>
                                                  /// Inerzia dell'auto che fa smorzare gradualmente la velocità e mette in evidenza la mancata accelerazione.
                                                  /// </summary>

    public enum Direction                         /// <summary>
                                                  /// Effettua la rotazione dell'auto quando inverte la marcia. 
                                                  /// </summary>
    {
        Forward,                                  //Posizione in avanti.
        Reverse                                   //Posizione nella direzione opposta.
    }
    Direction characterDirection = Direction.Forward;      /// <summary>
                                                           /// Variabile che quando viene cambiata, fa capire allo script che il movimento avviene in senso orario o antiorario.
                                                           /// </summary>
    Vector3 floorPosition;  ///   <summary>
                            /// Indica la posizione dell'auto sul piano.
                            ///  </summary>

    Rect throttleArea = new Rect(Screen.width / 2, 0, Screen.width, Screen.height / 2);
    Rect brakeArea = new Rect(0, 0, Screen.width / 2, Screen.height / 2);
    float lastY;                                           /// <summary>
                                                           /// Indica l'ultima posizione dell'auto rispetto all'asse y.
                                                           /// </summary>

    /* ------------------------------- Disattivazione audio in game Over -------------------------------*/

    float DVolume = 0.05F;                                 // Volume dell'audio di derapata.
    public AudioClip D;                                    // Audio di derapata.
    AudioSource DAudio;                                    // AudioSource di derapata.
    bool Destraudio = false;                               // Variabile booleana per disattivare il suono dell'auto nella scena di game over.

    float gravity = .5f;                                   // Valore di gravità.
    float FirstVel;                                        // Velocità iniziale dell'auto.

    /// <summary>
    /// Awake runs before Start and before the first Update, so DAudio exists by the time Update
    /// sets its pitch.
    /// </summary>
    void Awake()                                           // Prepara e avvia l'audio dell'auto.
    {
        // Halves the starting 0.05, giving 0.025.
        DVolume = DVolume * 0.5F;                            // Volume dell'AudioSource ridotto a metà in scena.
        // The source is created in code, and D is read only once here. Assigning a different clip
        // to D later does not change what this source plays.
        DAudio = gameObject.AddComponent("AudioSource") as AudioSource;  // Aggiunge un AudioSource all'oggetto.
        // The clip never stops on its own; the pitch set in Update is what makes it follow the
        // car.
        DAudio.loop = true;                                              // Permette il loop del pezzo all'infinito.     
        DAudio.clip = D;                                                 // L'AudioClip è uguale al clip caricato.
        DAudio.volume = DVolume;                                         // Il volume dell'auto di derapata è uguale al volume del DVolume.
        DAudio.Play();                                                   // Viene avviata la musica.
    }
    /* ------------------------------- ------------------------------- -------------------------------*/
    gameState gs;    ///   <summary>
                     /// Determina lo stato in cui si trova il gioco : running o ending
                     ///  </summary>
    enum gameState
    {  //Running
        Racing,        // Variabile che tiene in considerazione lo stato della corsa.
        Ending         //Variabile di stato di conclusione della corsa.
    }

    void OnDrawGizmos()  ///  <summary>
                         /// Effettua il disegno del percorso all'interno della scena.
                         ///  </summary>
    {
        iTween.DrawPath(controlPath, Color.blue);
    }
    private void Start() /// <summary>
                         /// Modifica il layer. Riporta gli script di endrace, startrace e playerwon alla posizione di default (falso).
                         /// Memorizza la velocità iniziale.
                         /// </summary>
    {
        // Iterates the direct children of character, and the shared flags are reset once per
        // child. With no children nothing here runs and the flags keep their previous values.
        foreach (Transform car in character)                      //Processo che permette di effettuare la modifica del layer.
        {
            // Layer 2 is Unity's Ignore Raycast layer, which Physics.Raycast skips by default, so
            // the downward ray hits the track instead of this car.
            car.gameObject.layer = 2;                             /// <summary>
                                                                  /// Il layer 2 esclude l'auto dal raycast.
                                                                  /// </summary>

            CheckpointAiMode.endrace = false;                     /// <summary>
                                                                  /// Stato di endrace calcolato sul checkpoint con script che lo riporta in posizione di default a falso.
                                                                  /// </summary>
            CheckpointAiMode.endraceAI = false;                   /// <summary>
                                                                  /// Stato di endrace calcolato sul checkpoint con script che lo riporta in posizione di default a falso.
                                                                  /// </summary>
            CheckpointAiMode.Plwon = false;                       /// <summary>
                                                                  /// Player won = false.
                                                                  /// </summary> 
            CheckpointAiMode.startrace = false;                   //Settaggio non adempito.
            FirstVel = MaxSpeed;                                  //Velocità iniziale è quella massima dell'auto.
        }
    }
    private void Update()                                         /// <summary>
                                                                  /// Passaggio che viene effettuato ad ogni fotogramma.
                                                                  /// </summary>
    {
        // Example: Speed 50 with MaxSpeed 100 gives 0.5. MaxSpeed must not be 0, because the
        // division then gives infinity, clamped to 1 below, or NaN when Speed is also 0.
        SpeedRatio = Speed / MaxSpeed;    // Velocità dell'auto calcolata sul rapporto della velocità e della velocità massima dell'auto.
        // Only the upper end is clamped; MoveCharacter never leaves Speed negative.
        if (SpeedRatio > 1)
        {
            SpeedRatio = 1;             // Limita il rapporto di velocità a 1.
        }
        if (Destraudio == false)
        { //Nel caso in cui l'audio non sia disattivato il pitch segue la speedratio.
            // Pitch equals the ratio, so the sound plays at normal pitch only at full speed and
            // drops as the car slows.
            DAudio.pitch = SpeedRatio; // Pitch (velocità audio) è uguale alla speedratio.
        }
        // gs starts as Racing, the enum's default value, and nothing here sets it back. Once the
        // race ends, the car keeps braking on later frames even if endrace is cleared.
        if (CheckpointAiMode.endrace == true)     // Se la corsa è conclusa.
        {
            gs = gameState.Ending;                //Lo stato di gioco è ufficialmente conclusivo.
        }

        // Order matters. The car is placed using last frame's pathPosition, MoveCharacter then
        // updates Speed, and the new Speed moves the car only from the next frame.
        FindFloorAndRotation();                  // Concordanza della posizione sul path e dell'orientamento dell'auto.
        MoveCharacter();                        //Effettua il calcolo di spostamento dell'auto durante la corsa.
        float nextPathPosition = pathPosition + (Time.deltaTime * Speed);   ///  <summary>
                                                                        /// Calcola la prossima posizione dell'auto sul path.
                                                                        ///  </summary>
        if (nextPathPosition < 0)                    //Se la posizione risultante è negativa.
        {
            // Reached only when Speed is negative enough to take pathPosition below zero. Since 1
            // % 1 is 0, the car goes back to the start of the path.
            pathPosition = 1;                   //Pathposition è pari a 1.
        }
        else
        {
            // Speed is in whole paths per second: at 0.02 one lap takes 50 seconds.
            pathPosition += Time.deltaTime * Speed;  //Altrimenti avanza lungo il path.
        }
    }
    void FindFloorAndRotation()    /// <summary>
                                   /// Calcola la posizione dell'auto sul path e il suo orientamento durante la curva.
                                   /// </summary>
    {
        // Wraps into 0..1, the range iTween.PointOnPath takes; 3.4 becomes 0.4.
        float offsetPathPosition = pathPosition % 1f;   //Calcola la posizione sul path in %.

        Vector3 pointOnPath = iTween.PointOnPath(controlPath, offsetPathPosition);   ///  <summary>
                                                                                     /// Punto del path da cui effettuare un raycast in basso per calcolare la posizione lungo l'asse y.
                                                                                     ///  </summary>
        if (offsetPathPosition - lookAheadAmount >= 0 && offsetPathPosition + lookAheadAmount <= 1)  // Controlla che il punto anticipato sia all'interno del path.
        {
            // Reached only while the point is at least 0.01 from either end of the path. Near the
            // ends the car keeps its previous heading.
            Vector3 rotationTarget;                //Indica il movimento previsto in un momento successivo.
            if (characterDirection == Direction.Forward) //Direzione in avanti.
            {
                rotationTarget = iTween.PointOnPath(controlPath, offsetPathPosition + lookAheadAmount);  // Crea un vettore richiamato poi nel lookat per effettuare l'orientamento durante la curva.
            }
            else
            {
                rotationTarget = iTween.PointOnPath(controlPath, offsetPathPosition + lookAheadAmount);  // Crea un vettore richiamato poi nel lookat per effettuare l'orientamento durante la curva.
            }
            character.LookAt(rotationTarget);      //Orienta l'auto verso il punto di una percorrenza futura sul path.
            float yRot = character.eulerAngles.y;  //Indica la rotazione dell'auto lungo l'asse y.
            // Only yaw is kept, so the car does not pitch or roll toward the height of the
            // look-ahead point.
            character.eulerAngles = new Vector3(0, yRot, 0);  //Orienta l'auto in base alla rotazione lungo l'asse y.
        }
        // The ray reaches 5 units down from the path point, so the path must run within 5 units
        // above the track. On a miss, floorPosition keeps its last value.
        if (Physics.Raycast(pointOnPath, -Vector3.up, out hit, rayLength)) ///  <summary>
                                                                           /// Fa agire un cast (raggio laser) verso il basso sull'asse y e serve per verificare se 
                                                                           /// sotto il path si trova il piano.
                                                                           ///  </summary>
        {
            Debug.DrawRay(pointOnPath, -Vector3.up * hit.distance); // Disegna un raggio sull'asse y per calcolare se l'auto si trova o meno sul path. 
            floorPosition = hit.point; //Posizione sul piano.
        }
    }
    void MoveCharacter()  /// <summary>
                          /// Calcola gli stati (running, ending) 
                          /// </summary>
    {
        // All'interno degli stati di gioco vengono effettuate le funzioni di accelerazione e di inerzia.
        if (CarScriptAiMode.fuoriPista == false && CarScriptAiMode.grounded == true) //Se l'auto si trova su pista ed è a contatto con il piano calcola gli stati di gioco seguenti nella forma:
        {
            // Speed changes here only while the car is on the track and grounded; otherwise it
            // keeps its last value. The branches are exclusive and checked in this order:
            // finished, accelerating, braking, coasting, stopped. Holding both pedals accelerates
            // until Speed reaches MaxSpeed and brakes from then on. Holding only the accelerator
            // at MaxSpeed falls through to coasting.
            if (gs == gameState.Ending)                  //Nel caso in cui la variabile dello stato di gioco è ending allora accadono i seguenti passaggi:
            {
                if (Speed > 0)                                 ///  <summary>
                {                                              /// Se la velocità è maggiore di 0 viene ridotta in base alla decelerazione
                    // Removes twice Deceleration per second, 20 with the default 10.
                    Speed = Speed - (Deceleration * 2) * Time.deltaTime; /// e al tempo trascorso.
                }                                              /// 
                                                               /// </summary>
                if (Speed < 0)                                 //Nel caso in cui si arrivi a un valore della velocità minore di 0 deve accadere quanto segue:
                {
                    // Clamped so the finish stop does not move the car back along the path.
                    Speed = 0;                                 /// <summary>
                                                               ///La velocità si riporta a 0 e l'auto non accelera indietro come se effettuasse la retromarcia.
                                                               /// </summary>
                }
            }
            else if (IntefacciaTouch.imAccelerating == true && Speed < MaxSpeed)      /// <summary>
                                                                                      /// Se si sta accelerando e la velocità è inferiore alla massima, la velocità aumenta
                                                                                      /// in base all'accelerazione e al tempo trascorso.
                                                                                      /// </summary>
            {
                // Adds Acceleration per second: with the default 0.01, three seconds of holding
                // give Speed 0.03.
                Speed = Speed + (Acceleration * Time.deltaTime);                      ///L'auto procede in avanti.
            }
            else if (IntefacciaTouch.imBraking == true && Speed > 0)                  /// <summary>
                                                                                      /// Nel caso in cui si stia frenando e la velocità sia maggiore di 0 questa diminuirà
                                                                                      /// progressivamente.
                                                                                      /// </summary>
            {
                // Removes Deceleration per second, 10 by default.
                Speed = Speed - (Deceleration * Time.deltaTime);
            }
            else if (Speed > 0)                                                       /// <summary>
                                                                                      /// Indica l'inerzia nel caso in cui non sia stata fatta accelerazione e frenata: l'auto smorza la velocità
                                                                                      /// fino a fermarsi.
                                                                                      /// </summary>
            {
                // With no input, Speed falls by inertia per second, 2 by default, a fifth of the
                // braking rate.
                Speed = Speed - inertia * Time.deltaTime;
            }
            else
            {
                // With no input and no speed left, Speed is pinned to 0.
                Speed = 0;   
            }
            if (Speed < 0)
            {
                // A brake or coast step larger than the speed left stops the car, never backs it.
                Speed = 0;
            }
            if (CarScriptAiMode.grounded == false)   /// <summary>
            {                                        /// Nel caso in cui le ruote non siano in contatto al piano stradale la velocità viene ridotta.
                                                     /// </summary>
                if (Speed > 0)
                {
                    Speed = Speed - inertia * Time.deltaTime;
                }
                else
                {
                    Speed = 0;
                }
            }
        }
        // Runs after the branches above and overrides them. Off the track or before the start,
        // Speed is always 0 when this method ends.
        if (CarScriptAiMode.fuoriPista == true || CheckpointAiMode.startrace == false)   //Modifica la velocità su 0 in caso di gameover o setting (conto alla rovescia) prima della corsa.
        {
            Speed = 0;
        }
        // Unlike the speed logic, this part runs every frame, including before the start, so the
        // car settles onto the ground during the countdown.
        yVelocita += gravity * Time.deltaTime;       /// <summary>
                                                     /// Valore di velocità lungo l'asse y per effettuare la gravità.
                                                     /// </summary>
        character.position = new Vector3(floorPosition.x, character.position.y - yVelocita, floorPosition.z);  // Posizione lungo l'asse y dell'auto.
        // The car never ends a frame below the ground point: any drop that overshoots is snapped
        // back onto it.
        if (character.position.y < floorPosition.y)          /// <summary>
        {                                                    /// Nel caso in cui la posizione dell'auto sia inferiore rispetto al piano, allora, la posizione effettuata sarà:
            character.position = new Vector3(floorPosition.x, floorPosition.y, floorPosition.z);  // Posizione X, Y e Z uguali a quelle del punto sul piano.
            yAccelerazione = (lastY - floorPosition.y) / Time.deltaTime;    //Accelerazione calcolata sulla base di distanze diviso tempo.
            yVelocita = 0;                                                  //A terra la caduta riparte da ferma.
        }

        // Read after the snap, so it holds the height actually used this frame.
        lastY = character.position.y; //Ultima posizione dell'auto lungo l'asse y.
    }
    float Coserp(float start, float end, float value)   /// <summary>
                                                        /// Interpolazione con curva coseno.
                                                        /// </summary>
    {
        return Mathf.Lerp(start, end, 1.0f - Mathf.Cos(value * Mathf.PI * 0.5f));
    }
    float Sinerp(float start, float end, float value)   /// <summary>
                                                        /// Interpolazione con curva seno.
                                                        /// </summary>
    {
        return Mathf.Lerp(start, end, Mathf.Sin(value * Mathf.PI * 0.5f));
    }
}
