using UnityEngine;

/// <summary>
/// Moves a computer car along an iTween path. Each frame the car is placed on the ground under the
/// current path point, turned toward a point slightly ahead, and pathPosition advances by Speed
/// times the frame time.
/// </summary>
public class ControllerAi : MonoBehaviour      //Effettua il movimento dell'auto sulla base di un pathcreator.
{
    public Transform[] controlPath;            ////creiamo un array di trasform per le misurazioni traiettoria attraverso "transform"
    public Transform character;                // Transform per la posizione della macchina. 
    public float Speed;                        //Velocità che viene attribuita al movimento.
    /// <summary>
    /// Grows without bound as laps go by. Only its fractional part picks the point, so 2.25 and
    /// 0.25 give the same place on the path.
    /// </summary>
    float pathPosition;                        //Posizione corrente dell'auto lungo il path creato durante il livello
    RaycastHit hit;                            //Usato per il raycast 

    /// <summary>
    /// Copied into the static MaxSpeedAi in Start, so a change here takes effect only when the
    /// object starts.
    /// </summary>
    public float MaXVelAI;                     /// <summary>
                                               /// Velocità massima che viene data all'IA in base al livello di difficoltà.
                                               /// </summary>
    float rayLength = 5f;                      /// <summary>
                                               /// Lunghezza massima del raycast: valore permette di calcolare dove si trova l'auto rispetto al path.
                                               /// </summary>
    float lookAheadAmount = 0.01f;             /// <summary>
                                               /// Valore predittivo che serve a leggere la curva del path per orientare l'auto in anticipo.
                                               /// </summary>
    public float Deceleration = 10;            /// <summary>
                                               /// Inercia di frenata: convertita in maniera negativa rispetto alla accelerazione.
                                               /// </summary>
    public float inertia = 2;                  /// <summary>
                                               /// Valore dell'inerzia in caso di mancata accelerazione e freno (l'auto smorza gradualmente la velocità).
                                               /// </summary>

    float yVelocita;                           /// <summary>
                                               /// Valore di velocità in y per effettuare la gravità..
                                               /// </summary>
    float yAccelerazione;                      /// <summary>
                                               /// Accelerazione lungo i'y.
                                               /// </summary>
    float gravity = .5f;                       /// <summary>
                                               /// Valore di gravità effettuata lungo l'asse y.
                                               /// </summary>
    Direction characterDirection = Direction.Forward;  /// <summary>
                                                       /// Direzione del movimento calcolato lungo il path: per evitare che l'auto vada in senso opposto rispetto alla direzione
                                                       /// desiderata del tracciato.
                                                       /// </summary>
    Vector3 floorPosition;                             /// <summary>
                                                       /// Posizione dell'auto rispetto al piano 
                                                       /// </summary>
    Rect throttleArea = new Rect(Screen.width / 2, 0, Screen.width, Screen.height / 2);
    Rect brakeArea = new Rect(0, 0, Screen.width / 2, Screen.height / 2);



    /// <summary>
    /// Static, so one value is shared by every ControllerAi. With several instances, the last one
    /// to run Start sets it for all of them.
    /// </summary>
    public static float MaxSpeedAi = .1f;     /// <summary>
                                              /// Velocità massima calcolata per l'IA
                                              /// </summary>
    public static float AccelerationAi = .05f;  /// <summary>
                                                ///Accelerazione usata per l'IA.
                                                /// </summary>
    float lastY;                                /// <summary>
                                                /// Indica l'ultima posizione dell'auto rispetto all'asse y.
                                                /// </summary>
    gameState gs = gameState.Racing;

    void OnDrawGizmos()         /// <summary>
                                /// Indica il path all'interno della scena solo per poter stabilire il movimento.
                                /// </summary>
    {
        iTween.DrawPath(controlPath, Color.blue);       //Disegna il path nella scena.
    }
    private void Start()        /// <summary>
                                /// Imposta la velocità massima dell'IA e riporta gli stati di fine corsa, vittoria e partenza alla posizione di default (falsi).
                                /// </summary>
    {
        // Iterates the direct children of character, and the body resets the shared race flags
        // once per child. If character has no children nothing here runs, and MaxSpeedAi and the
        // flags keep their previous values.
        foreach (Transform car in character)
        {
            // Layer 2 is Unity's Ignore Raycast layer, which Physics.Raycast skips by default, so
            // the downward ray finds the track instead of this car.
            car.gameObject.layer = 2;                     /// <summary>
                                                          /// Layer 2 dell'auto: esclude l'auto dal raycast.
                                                          /// </summary>
            MaxSpeedAi = MaXVelAI;          //Riporta la velocità massima alla massima velocità dichiarata.
            gs = gameState.Racing;          //Lo stato di gioco è l'essere in corsa.
            CheckpointAiMode.endrace = false;    //Riporta lo script endrace di Ai alla posizione di default.
            CheckpointAiMode.endraceAI = false;     //endrace AI
            CheckpointAiMode.Plwon = false;         //Player won
            // While startrace is false, MoveCharacter holds Speed at 0 every frame until other
            // code sets it.
            CheckpointAiMode.startrace = false;    ///Riporta startrace in falso per assicurarsi che non parta prima del setup
        }
    }
    public enum Direction   /// <summary>
                            /// Rotazione dell'auto
                            /// </summary>
    {
        Forward,            //Movimento in avanti.
        Reverse             //Movimento nella direzione opposta.
    }

    enum gameState
    {
        Racing,             //Corsa in svolgimento.
        Ending              //Corsa conclusa.
    }

    /// <summary>
    /// Order matters. The car is placed using the pathPosition left by the previous frame,
    /// MoveCharacter then updates Speed, and only after that is pathPosition advanced, so a speed
    /// change shows one frame later.
    /// </summary>
    private void Update()    /// <summary>
                             /// Viene richiamato ad ogni frame per aggiornare la posizione sul path in base al tempo trascorso e alla velocità.
                             /// </summary>
    {
        FindFloorAndRotation();               //Funzione nella quale viene calcolata la posizione dell'auto e l'orientamento sulla base del lookahead.
        MoveCharacter();                      //Funzione nella quale viene calcolato il movimento dell'auto in base alla posizione del floor, alla velocità e alla gravità.
        float nextPathPosition = pathPosition + (Time.deltaTime * Speed);       //Calcolo della prossima posizione sul path.
        // Only a negative step can make this true. pathPosition becomes 1, and since 1 % 1 is 0
        // the car is put back at the start of the path.
        if (nextPathPosition < 0)                                                             //finche il movimento è minore di 0 il path position equivale ad uno.
        {
            pathPosition = 1;
        }
        else
        {
            // Speed is measured in whole paths per second: at 0.1, the default MaxSpeedAi, one lap
            // takes 10 seconds.
            pathPosition += Time.deltaTime * Speed;                       //Altrimenti avanza lungo il path.
        }
    }
    void FindFloorAndRotation()           /// <summary>
                                          /// Calcola la posizione dell'auto sul piano e la sua rotazione sulla base sul path e del lookhead amount per ottenere la rotazione durante
                                          /// curve.
                                          /// </summary>
    {
        // Wraps into 0..1, the range iTween.PointOnPath takes; 2.25 becomes 0.25.
        float offsetPathPosition = pathPosition % 1f;      // Calcola la posizione dell'auto sul path ottenendo un valore in %.

        Vector3 pointOnPath = iTween.PointOnPath(controlPath, offsetPathPosition);   //Punto del path corrispondente alla posizione attuale.
        // The look-ahead point must stay inside 0..1. Within 0.01 of either end the heading is not
        // updated, and the car keeps the one from the last frame before.
        if (offsetPathPosition - lookAheadAmount >= 0 && offsetPathPosition + lookAheadAmount <= 1)   //Controlla che il punto anticipato sia all'interno del path.
        {
            Vector3 rotationTarget;                   //Punto verso cui orientare l'auto.
            if (characterDirection == Direction.Forward)    //Se la direzione è in avanti.
            {
                rotationTarget = iTween.PointOnPath(controlPath, offsetPathPosition + lookAheadAmount); // Controlla dove sarà l'auto nel momento in cui si muoverà
            }
            else
            {
                rotationTarget = iTween.PointOnPath(controlPath, offsetPathPosition + lookAheadAmount); // Controlla dove sarà l'auto nel momento in cui si muoverà
            }
            character.LookAt(rotationTarget);                                  //Orienta l'auto verso il punto verso cui è desiderabile muoversi: avanti.
            // Only yaw is kept, so the car does not pitch or roll toward the height of the
            // look-ahead point.
            float yRot = character.eulerAngles.y;
            character.eulerAngles = new Vector3(0, yRot, 0);                   //Orienta l'auto verso quel punto.
        }
        // The ray starts at the path point and reaches 5 units down, so the path must run no more
        // than 5 units above the track. On a miss, floorPosition keeps its last value and the car
        // stays at the last ground point found.
        if (Physics.Raycast(pointOnPath, -Vector3.up, out hit, rayLength))     // Calcola la posizione dell'auto sul piano.
        {
            Debug.DrawRay(pointOnPath, -Vector3.up * hit.distance);             // Disegna il raggio di posizione dell'auto sul piano.
            floorPosition = hit.point;                                          // La posizione sul floor viene definita dalla posizione del punto di interesse del raycast.
        }
    }

    void MoveCharacter()            /// <summary>
                                    /// Permette di muovere l'auto sul path definito con rotazione in funzione della direzione e della posizione lungo l'asse y, gravità e accelerazione.
                                    /// </summary>
    {

        if (CheckpointAiMode.endraceAI == true)           //Quando l'auto deve fermarsi dopo aver tagliato il traguardo.
        {
            // After the finish this removes AccelerationAi × 5 per second, 0.25 with the default
            // 0.05.
            if (Speed > 0)
            {
                Speed = Speed - (AccelerationAi * 5) * Time.deltaTime;          //Riduce gradualmente la velocità dell'auto.
            }
            // Clamped so the car stops instead of moving back along the path.
            if (Speed < 0)                                                      //Nel caso in cui la velocità scenda sotto lo zero.
            {
                Speed = 0;                                                      //l'auto si blocca senza andare in retromarcia.
            }
        }
        // Checked after the finish braking, so before the start this always wins and Speed stays
        // 0.
        if (CheckpointAiMode.startrace == false)         //Fino a che il settaggio non termina, resterà a 0 e non si muoverà.
        {
            Speed = 0;
        }

        if (CheckpointAiMode.startrace == true)  // Attiva automaticamente l'accelerazione dopo la partenza.
        {
            // While the contact flag is set, Speed is held at 0 and builds up again only after it
            // clears.
            if (RilevamentoContattoAI.SbloccoAI == true)  //Se si scontra viene bloccata la velocità
            {
                Speed = 0;
            }
            else if (Speed < MaxSpeedAi)                                     // Se la velocità è minore della velocità massima per l'ai.
            {
                // The limit is checked before adding, so Speed can end up one frame's step above
                // MaxSpeedAi. With the defaults it climbs from 0 to 0.1 in about 2 seconds.
                Speed = Speed + (AccelerationAi * Time.deltaTime);          //Aumenta progressivamente la velocità dell'auto.
            }
            // Positioning runs only after the start. During the countdown the car stays where it
            // was placed in the scene, and only its rotation follows the path.
            yVelocita += gravity * Time.deltaTime;                       //Calcola la posizione sull'asse y effettuando la gravità.
            // Horizontal position always comes from the ground point. Only height is simulated,
            // dropping by the accumulated yVelocita each frame.
            character.position = new Vector3(floorPosition.x, character.position.y - yVelocita, floorPosition.z);   // Posizione dell'auto dell'auto.
            // The car never ends a frame below the ground point: any drop that overshoots is
            // snapped back onto it.
            if (character.position.y < floorPosition.y)                 //Nel caso in cui il valore della posizione lungo l'asse y è inferiore alla posizione finale
            {
                character.position = new Vector3(floorPosition.x, floorPosition.y, floorPosition.z);  //Equivale alla posizione dell'auto in x, y e z.
                yAccelerazione = (lastY - floorPosition.y) / Time.deltaTime;                          //L'accelerazione lungo l'asse y viene calcolata con la formula dello spazio su tempo.
                yVelocita = 0;                                                                        //A terra la caduta riparte da ferma.
            }

            // Read after the snap, so it holds the height actually used this frame.
            lastY = character.position.y;                                //Posizione dell'auto lungo l'asse y.
        }
    }
}
