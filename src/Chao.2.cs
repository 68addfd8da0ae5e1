using System;

namespace ChaoEvolutionDemo
{
    /// <summary>
    /// Members are declared colour by colour, in the same order as the buttons on the page; since
    /// no values are set explicitly, inserting or reordering members changes the numeric value of
    /// every later member.
    /// </summary>
    public enum Animal
    {
        Sa1YellowSeal,
        Sa1YellowPenguin,
        Sa1YellowOtter,
        Sa2YellowPenguin,
        Sa2YellowSeal,
        Sa2YellowOtter,
        Sa2YellowDrive,
        Sa1PurplePeacock,
        Sa1PurpleSwallow,
        Sa1PurpleParrot,
        Sa2PurplePeacock,
        Sa2PurpleParrot,
        Sa2PurpleCondor,
        Sa2PurpleDrive,
        Sa1GreenDeer,
        Sa1GreenRabbit,
        Sa1GreenKangaroo,
        Sa2GreenRabbit,
        Sa2GreenCheetah,
        Sa2GreenWarthog,
        Sa2GreenDrive,
        Sa1RedGorilla,
        Sa1RedLion,
        Sa1RedElephant,
        Sa2RedBear,
        Sa2RedTiger,
        Sa2RedGorilla,
        Sa2RedDrive,
        Sa1BlueMole,
        Sa1BlueKoala,
        Sa1BlueSkunk,
        Sa2BlueSkunk,
        Sa2BlueSheep,
        Sa2BlueRaccoon,
        Sa2GoldDragon,
        Sa2GoldUnicorn,
        Sa2GoldPhoenix,
        Sa2BlackHalfFish,
        Sa2BlackSkeletonDog,
        Sa2BlackBat,
    }
    /// <summary>
    /// Random follows the four concrete stats, so it holds the highest value.
    /// </summary>
    public enum StatType
    {
        Swim,
        Fly,
        Run,
        Power,
        Random,
    }
}
