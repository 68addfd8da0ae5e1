/*
 * Builds a page whose whole state is one Chao object, bound as the page's data context, with every
 * button click forwarded to a method on that object. The constructor runs in a set order: XAML
 * controls first, then the model, then the binding source, then the click handlers. Each animal
 * button maps to exactly one Animal value, so the page holds no logic of its own beyond this
 * wiring.
 */
using System.Windows;
using System.Windows.Controls;
namespace ChaoEvolutionDemo
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Readonly, so the page keeps one Chao for its lifetime; Reset and Reincarnate act on this
        /// same instance, and the data context set below never needs to be set again.
        /// </summary>
        private readonly Chao chao;
        public MainPage()
        {
            // Must run first, because InitializeComponent assigns the named btn fields from the
            // XAML; subscribing before it would dereference null buttons.
            InitializeComponent();
            chao = new Chao();
            // XAML bindings on this page resolve against the Chao, so changes the model reports
            // show up without further code here.
            DataContext = chao;
            SubscribeEvents();
        }
        private void SubscribeEvents()
        {
            // The first three buttons act on the whole chao; every later one passes a single
            // Animal value to GiveAnimal.
            btnEvolve.Click += (sender, e) => { chao.Evolve(); };
            btnReincarnate.Click += (sender, e) => { chao.Reincarnate(); };
            btnReset.Click += (sender, e) => { chao.Reset(); };
            // Button names follow colour, then 1 or 2, then animal, and the Animal name carries
            // the same parts as Sa1 or Sa2 followed by colour and animal. Adding an animal needs a
            // matching button in the XAML and one line here.
            btnYellow1Otter.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1YellowOtter); };
            btnYellow1Penguin.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1YellowPenguin); };
            btnYellow1Seal.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1YellowSeal); };
            btnYellow2Otter.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2YellowOtter); };
            btnYellow2Penguin.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2YellowPenguin); };
            btnYellow2Seal.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2YellowSeal); };
            btnYellow2Drive.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2YellowDrive); };
            btnPurple1Parrot.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1PurpleParrot); };
            btnPurple1Peacock.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1PurplePeacock); };
            btnPurple1Swallow.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1PurpleSwallow); };
            btnPurple2Condor.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2PurpleCondor); };
            btnPurple2Parrot.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2PurpleParrot); };
            btnPurple2Peacock.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2PurplePeacock); };
            btnPurple2Drive.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2PurpleDrive); };
            btnGreen1Deer.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1GreenDeer); };
            btnGreen1Kangaroo.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1GreenKangaroo); };
            btnGreen1Rabbit.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1GreenRabbit); };
            btnGreen2Cheetah.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GreenCheetah); };
            btnGreen2Rabbit.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GreenRabbit); };
            btnGreen2Warthog.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GreenWarthog); };
            btnGreen2Drive.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GreenDrive); };
            btnRed1Elephant.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1RedElephant); };
            btnRed1Gorilla.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1RedGorilla); };
            btnRed1Lion.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1RedLion); };
            btnRed2Bear.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2RedBear); };
            btnRed2Gorilla.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2RedGorilla); };
            btnRed2Tiger.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2RedTiger); };
            btnRed2Drive.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2RedDrive); };
            btnBlue1Koala.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1BlueKoala); };
            btnBlue1Mole.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1BlueMole); };
            btnBlue1Skunk.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa1BlueSkunk); };
            btnBlue2Raccoon.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlueRaccoon); };
            btnBlue2Sheep.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlueSheep); };
            btnBlue2Skunk.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlueSkunk); };
            // The Gold and Black groups have buttons only for Sa2 values.
            btnGold2Dragon.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GoldDragon); };
            btnGold2Phoenix.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GoldPhoenix); };
            btnGold2Unicorn.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2GoldUnicorn); };
            btnBlack2Bat.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlackBat); };
            btnBlack2HalfFish.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlackHalfFish); };
            btnBlack2SkeletonDog.Click += (sender, e) => { chao.GiveAnimal(Animal.Sa2BlackSkeletonDog); };
        }
    }
}
