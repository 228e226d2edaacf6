/// <summary>
/// The texts of the game. msgList[level] holds [0] the level's opening message, [1] the
/// "Complete Task" dialog, [2] the "Level Completed" message and [3] the "Task is Incomplete"
/// message; level 6 puts the toy's name in place of {0}. taskMsgList[level][step] is the task
/// line of each step, and toyNames[id] the toy that level 6 asks for.
/// </summary>
public class MsgArray
{
    /// <summary>
    /// The feeder's steps, the same on levels 2 and 9.
    /// </summary>
    static readonly string[] feederTasks = new string[]
    {
        "Take the feeder from the kitchen.",
        "Wash the feeder under the tap.",
        "Take the milk from the fridge.",
        "Take the cap off the milk.",
        "Pour the milk into the feeder.",
        "Give the feeder to the baby."
    };

    /// <summary>
    /// Created once, when the class is first used, and never replaced. The lists below are public
    /// instance fields of this one object, so a change made to them through Instance is seen by
    /// every later reader of Instance.
    /// </summary>
    public static MsgArray Instance { get; } = new MsgArray();

    /// <summary>
    /// Fourteen levels, 0 to 13, each with exactly four texts in the order that the class summary
    /// gives. Only the two first texts of level 6 carry {0}; its third and fourth have none. No
    /// other text holds braces, so formatting them would leave them unchanged. A level added here
    /// needs a matching entry in taskMsgList, whose count is also fourteen, so that one level index
    /// is valid in both lists.
    /// </summary>
    public string[][] msgList = new string[][]
    {
        new string[]
        {
            "The baby is crying. Wash the choosni in the kitchen and give it to the baby.",
            "Wash the choosni before you give it to the baby.",
            "Well done! The baby is calm with a clean choosni.",
            "The choosni is not clean yet. Wash it under the tap."
        },
        new string[]
        {
            "The baby's diaper is dirty. Change it for a clean one.",
            "Take off the dirty diaper and throw it in the trash bin first.",
            "Well done! The baby has a clean diaper.",
            "The baby still needs a clean diaper."
        },
        new string[]
        {
            "The baby is hungry. Wash the feeder, fill it with milk and feed the baby.",
            "Wash the feeder and fill it with milk first.",
            "Well done! The baby has had its milk.",
            "The feeder is not ready yet. Wash it and fill it with milk."
        },
        new string[]
        {
            "The baby is hungry. Feed it from the table until the health bar is full.",
            "Feed the baby until the health bar is full.",
            "Well done! The baby is full.",
            "The baby is still hungry. Give it more food."
        },
        new string[]
        {
            "The baby's diaper is dirty. Change it, and use the powder before the clean diaper.",
            "Use the powder on the baby before the clean diaper.",
            "Well done! The baby is powdered and has a clean diaper.",
            "The baby still needs powder and a clean diaper."
        },
        new string[]
        {
            "You need the toilet. Use it, flush it and wash your hands.",
            "Use the toilet and flush it first.",
            "Well done! The toilet is flushed and your hands are clean.",
            "Flush the toilet and wash your hands."
        },
        new string[]
        {
            "The baby wants to play with the {0}. Find it and give it to the baby.",
            "The baby wants the {0}. Bring that toy.",
            "Well done! The baby is playing with its toy.",
            "That is not the toy the baby wants."
        },
        new string[]
        {
            "It is bath time. Fill the tub, then soap, shampoo and shower the baby.",
            "Get the bath ready first.",
            "Well done! The baby is clean and happy.",
            "The bath is not finished yet."
        },
        new string[]
        {
            "The baby needs powder and clean clothes.",
            "Use the powder on the baby first.",
            "Well done! The baby is dressed.",
            "The baby still needs powder and clothes."
        },
        new string[]
        {
            "The baby in new clothes is hungry. Wash the feeder, fill it with milk and feed the baby.",
            "Wash the feeder and fill it with milk first.",
            "Well done! The baby has had its milk.",
            "The feeder is not ready yet. Wash it and fill it with milk."
        },
        new string[]
        {
            "The baby is asleep. Wash your hands and roast a chicken in the oven.",
            "Wash your hands first.",
            "Well done! The chicken is roasted.",
            "The chicken is not roasted yet."
        },
        new string[]
        {
            "The baby is asleep. Make a cup of coffee with milk.",
            "Wash a cup first.",
            "Well done! Your coffee is ready.",
            "The coffee is not ready yet."
        },
        new string[]
        {
            "Make cerilac for the baby: cerilac and water in the bowl, then mix it.",
            "Put the cerilac and the water in the bowl first.",
            "Well done! The cerilac is ready.",
            "The cerilac is not mixed yet."
        },
        new string[]
        {
            "The baby is hungry. Put it in its chair and feed it the cerilac.",
            "Put the baby in its chair and pour the cerilac into the plate first.",
            "Well done! The baby has eaten its cerilac.",
            "The baby has not eaten all the cerilac yet."
        }
    };

    /// <summary>
    /// One array per level, in the same order as msgList, with these step counts: 3, 4, 6, 1, 6, 3,
    /// 1, 11, 2, 6, 4, 6, 5 and 6. A step index must stay below its level's count; on level 7, for
    /// example, the last valid step is 10. Entries 2 and 9 are the same feederTasks array, not
    /// copies, so editing one of its elements changes both levels.
    /// </summary>
    public string[][] taskMsgList = new string[][]
    {
        new string[]
        {
            "Take the choosni from the kitchen.",
            "Wash the choosni under the tap.",
            "Give the clean choosni to the baby."
        },
        new string[]
        {
            "Take off the baby's dirty diaper.",
            "Throw the diaper in the trash bin.",
            "Wash your hands at the sink.",
            "Take a clean diaper from the drawer and put it on the baby."
        },
        feederTasks,
        new string[]
        {
            "Feed the baby from the table until the bar is full."
        },
        new string[]
        {
            "Take off the baby's dirty diaper.",
            "Throw the diaper in the trash bin.",
            "Wash your hands at the sink.",
            "Take the powder.",
            "Shake the powder on the baby.",
            "Take a clean diaper from the drawer and put it on the baby."
        },
        new string[]
        {
            "Go to the toilet.",
            "Flush the toilet.",
            "Wash your hands at the sink."
        },
        new string[]
        {
            "Find the toy the baby wants and give it to the baby."
        },
        new string[]
        {
            "Take off the baby's dirty diaper.",
            "Throw the diaper in the trash bin.",
            "Wash your hands at the sink.",
            "Take the swim tube to the bathroom.",
            "Fill the tub with water.",
            "Put the swim tube in the tub.",
            "Bring the baby and put it in the tub.",
            "Soap the baby.",
            "Wash the baby's hair with shampoo.",
            "Rinse the baby under the shower.",
            "Take the baby back to the crib."
        },
        new string[]
        {
            "Take the powder and shake it on the baby.",
            "Take clothes from the wardrobe and dress the baby."
        },
        feederTasks,
        new string[]
        {
            "Wash your hands at the sink.",
            "Take the chicken from the fridge.",
            "Put the chicken in the oven and start it.",
            "Take the roasted chicken to the table."
        },
        new string[]
        {
            "Wash a cup at the sink.",
            "Take the coffee pack to the coffee maker.",
            "Add coffee to the coffee maker.",
            "Add milk to the coffee maker.",
            "Start the coffee maker.",
            "Pour the coffee into the cup."
        },
        new string[]
        {
            "Pour the cerilac into the bowl.",
            "Add water to the bowl.",
            "Take the spoon.",
            "Mix the cerilac with the spoon.",
            "Put the bowl in the fridge."
        },
        new string[]
        {
            "Put the baby in its chair.",
            "Put the napkin on the baby.",
            "Take the cerilac bowl from the fridge.",
            "Take the plate and the spoon.",
            "Pour the cerilac into the plate.",
            "Feed the baby with the spoon."
        }
    };

    /// <summary>
    /// Nine names, so an id runs from 0 to 8, and any higher id throws IndexOutOfRangeException.
    /// Nine is also the length that SceneBuilder gives to the roomToys, handToys and babyToys
    /// arrays.
    /// </summary>
    public string[] toyNames = new string[]
    {
        "teddy bear",
        "rubber duck",
        "ball",
        "toy car",
        "rattle",
        "doll",
        "toy train",
        "xylophone",
        "building blocks"
    };
}
