/*
 * Models one chao that alternates between child and adult stages. GiveAnimal nudges two decimal
 * axes, SwimFly (Swim negative, Fly positive) and RunPower (Run negative, Power positive), and
 * adds per-animal amounts to four stat bars; IncreaseStatBars turns a bar overflow into a level-up
 * that adds random points based on that stat's grade. Evolve, allowed only on a child, reads the
 * axes through CheckFirstEvolution to fix FirstEvolution, raises that stat's grade and zeroes the
 * axes. Reincarnate, allowed only on an adult, returns to child, counts a life, drops levels to 1
 * and keeps a tenth of the points. Setters skip unchanged values and otherwise raise
 * PropertyChanged, including CurrentStatus when the stage, first evolution, axes or lives change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ChaoEvolutionDemo
{
	/// <summary>
	/// Every member has its own case in GiveAnimal. The Drive members use the smaller drive lean;
	/// the Blue, Gold and Black members lean in a random direction.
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
	/// Random serves two roles: it is the Normal result of CheckFirstEvolution, and it is the lean
	/// that picks one of the four axis directions at random.
	/// </summary>
	public enum StatType
	{
		Swim,
		Fly,
		Run,
		Power,
		Random,
	}

	public class Chao : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Built fresh on every read from isAdult, FirstEvolution, SwimFly, RunPower and
		/// TotalLives. For an adult, the branch order matters: exact 0, 0 comes before the wider
		/// Normal band, and the exact ±1 corners come before the half checks, which would also
		/// match them. For example, SwimFly -0.5 with RunPower 0.2 misses the Normal band (-0.5 is
		/// not greater than -0.5) and every exact case, so it lands in "Swim half".
		/// </summary>
		public string CurrentStatus
		{
			get
			{
				string status = "";

				if(isAdult == true)
				{
					status += "This chao is currently an adult ";

					switch(FirstEvolution)
					{
						case StatType.Random: status += "Normal type."; break;
						case StatType.Swim: status += "Swim type."; break;
						case StatType.Fly: status += "Fly type."; break;
						case StatType.Run: status += "Run type."; break;
						case StatType.Power: status += "Power type."; break;
					}

					status += " For its second evolution, it is ";

					if(SwimFly == 0 && RunPower == 0)
					{
						status += "completely balanced as a pure Normal type.";
					}
					else if(
						(SwimFly > -0.5M && SwimFly < 0.5M)
						&&
						(RunPower > -0.5M && RunPower < 0.5M)
						)
					{
						status += "fairly balanced as a Normal type, but not completely. It will show a slight transformation.";
					}
					else if(SwimFly == -1 && RunPower == 0)
					{
						status += "a pure Swim type.";
					}
					else if(SwimFly == 1 && RunPower == 0)
					{
						status += "a pure Fly type.";
					}
					else if(SwimFly == 0 && RunPower == -1)
					{
						status += "a pure Run type.";
					}
					else if(SwimFly == 0 && RunPower == 1)
					{
						status += "a pure Power type.";
					}
					else if(SwimFly == -1 && RunPower == -1)
					{
						status += "a pure hybrid Swim+Run type.";
					}
					else if(SwimFly == -1 && RunPower == 1)
					{
						status += "a pure hybrid Swim+Power type.";
					}
					else if(SwimFly == 1 && RunPower == -1)
					{
						status += "a pure hybrid Fly+Run type.";
					}
					else if(SwimFly == 1 && RunPower == 1)
					{
						status += "a pure hybrid Fly+Power type.";
					}
					// Swim half:
					else if(
						(SwimFly <= -0.5M)
						&&
						(RunPower > -0.5M && RunPower < 0.5M)
						)
					{
						status += "mostly leaning towards the Swim type, but not completely.";
					}
					// Fly half:
					else if(
						(SwimFly >= 0.5M)
						&&
						(RunPower > -0.5M && RunPower < 0.5M)
						)
					{
						status += "mostly leaning towards the Fly type, but not completely.";
					}
					// Run half:
					else if(
						(RunPower <= -0.5M)
						&&
						(SwimFly > -0.5M && SwimFly < 0.5M)
						)
					{
						status += "mostly leaning towards the Run type, but not completely.";
					}
					// Power half:
					else if(
						(RunPower >= 0.5M)
						&&
						(SwimFly > -0.5M && SwimFly < 0.5M)
						)
					{
						status += "mostly leaning towards the Power type, but not completely.";
					}
					// Swim+Run:
					else if(
						(SwimFly <= -0.5M)
						&&
						(RunPower <= -0.5M)
						)
					{
						status += "mostly leaning towards the hybrid Swim+Run type, but not completely.";
					}
					// Swim+Power:
					else if(
						(SwimFly <= -0.5M)
						&&
						(RunPower >= 0.5M)
						)
					{
						status += "mostly leaning towards the hybrid Swim+Power type, but not completely.";
					}
					// Fly+Run:
					else if(
						(SwimFly >= 0.5M)
						&&
						(RunPower <= -0.5M)
						)
					{
						status += "mostly leaning towards the hybrid Fly+Run type, but not completely.";
					}
					// Fly+Power:
					else if(
						(SwimFly >= 0.5M)
						&&
						(RunPower >= 0.5M)
						)
					{
						status += "mostly leaning towards the hybrid Fly+Power type, but not completely.";
					}
				}
				else
				{
					status += "This chao is currently a child. ";
					status += "If you do not give it any additional animals or Chaos Drives, ";
					status += "then it will evolve into a ";

					// A child has no FirstEvolution yet, so the prediction comes from the current
					// axes.
					switch(CheckFirstEvolution())
					{
						case StatType.Random: status += "Normal type."; break;
						case StatType.Swim: status += "Swim type."; break;
						case StatType.Fly: status += "Fly type."; break;
						case StatType.Run: status += "Run type."; break;
						case StatType.Power: status += "Power type."; break;
					}
				}

				status += " The chao has reincarnated " + TotalLives;
				// Chooses the singular form only for exactly one life, so zero reads "0 times."
				status += (TotalLives == 1) ? " time." : " times.";

				return status;
			}
		}

		/// <summary>
		/// Has no backing field; the IsAdult setter raises its change notice. It reports whether
		/// Evolve will run without throwing.
		/// </summary>
		public bool CanEvolve
		{
			get { return !isAdult; }
		}

		/// <summary>
		/// Mirrors isAdult and reports whether Reincarnate will run without throwing.
		/// </summary>
		public bool CanReincarnate
		{
			get { return isAdult; }
		}

		private bool isAdult;
		public bool IsAdult
		{
			get { return isAdult; }
			// The early return on an equal value keeps Reset and Evolve from raising notices for
			// values that did not change.
			private set
			{
				if(isAdult == value) { return; }
				isAdult = value;
				OnPropertyChanged("IsAdult");
				OnPropertyChanged("CanEvolve");
				OnPropertyChanged("CanReincarnate");
				OnPropertyChanged("CurrentStatus");
			}
		}

		private StatType firstEvolution;
		public StatType FirstEvolution
		{
			get { return firstEvolution; }
			private set
			{
				if(firstEvolution == value) { return; }
				firstEvolution = value;
				OnPropertyChanged("FirstEvolution");
				OnPropertyChanged("CurrentStatus");
			}
		}

		private int totalAnimals;
		public int TotalAnimals
		{
			get { return totalAnimals; }
			private set
			{
				if(totalAnimals == value) { return; }
				totalAnimals = value;
				OnPropertyChanged("TotalAnimals");
			}
		}

		private int totalLives;
		public int TotalLives
		{
			get { return totalLives; }
			private set
			{
				if(totalLives == value) { return; }
				totalLives = value;
				OnPropertyChanged("TotalLives");
				OnPropertyChanged("CurrentStatus");
			}
		}

		private decimal swimFly;
		public decimal SwimFly
		{
			get { return swimFly; }
			// Out-of-range values are dropped rather than clamped, so a lean that would overshoot
			// leaves the axis where it was. For example, a child at -0.95 leaning Swim computes
			// -1.05, which is rejected, so the axis stays -0.95. From 0, ten child steps of 0.1
			// reach exactly -1.
			set
			{
				if(swimFly == value) { return; }

				// The ValueChangedEvent will trigger with invalid
				// values being typed in. Sometimes it surprised me
				// how it validated. So let's manually validate it
				// here since this is a Get/Set property.
				if(value > 1) { return; }
				if(value < -1) { return; }

				swimFly = value;
				OnPropertyChanged("SwimFly");
				OnPropertyChanged("CurrentStatus");
			}
		}

		private decimal runPower;
		public decimal RunPower
		{
			get { return runPower; }
			set
			{
				if(runPower == value) { return; }

				if(value > 1) { return; }
				if(value < -1) { return; }

				runPower = value;
				OnPropertyChanged("RunPower");
				OnPropertyChanged("CurrentStatus");
			}
		}

		/// <summary>
		/// Holds one of 'E', 'D', 'C', 'B', 'A' or 'S'. Reset sets 'E', IncreaseGrade moves it one
		/// letter up, and GetPointsForNextLevel throws for any other character.
		/// </summary>
		private char swimGrade;
		public char SwimGrade
		{
			get { return swimGrade; }
			private set
			{
				if(swimGrade == value) { return; }
				swimGrade = value;
				OnPropertyChanged("SwimGrade");
			}
		}

		/// <summary>
		/// IncreaseStatBars stops levelling up once this reaches 99. Reincarnate sets it back to 1.
		/// </summary>
		private int swimLevel;
		public int SwimLevel
		{
			get { return swimLevel; }
			private set
			{
				if(swimLevel == value) { return; }
				swimLevel = value;
				OnPropertyChanged("SwimLevel");
			}
		}

		/// <summary>
		/// Grows in the LevelUp methods and is capped at 4000 there.
		/// </summary>
		private int swimPoints;
		public int SwimPoints
		{
			get { return swimPoints; }
			private set
			{
				if(swimPoints == value) { return; }
				swimPoints = value;
				OnPropertyChanged("SwimPoints");
			}
		}

		/// <summary>
		/// Progress toward the next level. IncreaseStatBars keeps it between 0 and 99. The setter
		/// is public, so a bound control can write any int.
		/// </summary>
		private int swimBar;
		public int SwimBar
		{
			get { return swimBar; }
			set
			{
				if(swimBar == value) { return; }
				swimBar = value;
				OnPropertyChanged("SwimBar");
			}
		}

		private char flyGrade;
		public char FlyGrade
		{
			get { return flyGrade; }
			private set
			{
				if(flyGrade == value) { return; }
				flyGrade = value;
				OnPropertyChanged("FlyGrade");
			}
		}

		private int flyLevel;
		public int FlyLevel
		{
			get { return flyLevel; }
			private set
			{
				if(flyLevel == value) { return; }
				flyLevel = value;
				OnPropertyChanged("FlyLevel");
			}
		}

		private int flyPoints;
		public int FlyPoints
		{
			get { return flyPoints; }
			private set
			{
				if(flyPoints == value) { return; }
				flyPoints = value;
				OnPropertyChanged("FlyPoints");
			}
		}

		private int flyBar;
		public int FlyBar
		{
			get { return flyBar; }
			set
			{
				if(flyBar == value) { return; }
				flyBar = value;
				OnPropertyChanged("FlyBar");
			}
		}

		private char runGrade;
		public char RunGrade
		{
			get { return runGrade; }
			private set
			{
				if(runGrade == value) { return; }
				runGrade = value;
				OnPropertyChanged("RunGrade");
			}
		}

		private int runLevel;
		public int RunLevel
		{
			get { return runLevel; }
			private set
			{
				if(runLevel == value) { return; }
				runLevel = value;
				OnPropertyChanged("RunLevel");
			}
		}

		private int runPoints;
		public int RunPoints
		{
			get { return runPoints; }
			private set
			{
				if(runPoints == value) { return; }
				runPoints = value;
				OnPropertyChanged("RunPoints");
			}
		}

		private int runBar;
		public int RunBar
		{
			get { return runBar; }
			set
			{
				if(runBar == value) { return; }
				runBar = value;
				OnPropertyChanged("RunBar");
			}
		}

		private char powerGrade;
		public char PowerGrade
		{
			get { return powerGrade; }
			private set
			{
				if(powerGrade == value) { return; }
				powerGrade = value;
				OnPropertyChanged("PowerGrade");
			}
		}

		private int powerLevel;
		public int PowerLevel
		{
			get { return powerLevel; }
			private set
			{
				if(powerLevel == value) { return; }
				powerLevel = value;
				OnPropertyChanged("PowerLevel");
			}
		}

		private int powerPoints;
		public int PowerPoints
		{
			get { return powerPoints; }
			private set
			{
				if(powerPoints == value) { return; }
				powerPoints = value;
				OnPropertyChanged("PowerPoints");
			}
		}

		private int powerBar;
		public int PowerBar
		{
			get { return powerBar; }
			set
			{
				if(powerBar == value) { return; }
				powerBar = value;
				OnPropertyChanged("PowerBar");
			}
		}

		/// <summary>
		/// Reset fills every field and raises the matching notices. FirstEvolution keeps its
		/// default Swim, but it is read only while adult, and Evolve sets it before IsAdult becomes
		/// true.
		/// </summary>
		public Chao()
		{
			Reset();
		}

		/// <summary>
		/// FirstEvolution is not touched here; the reset stage is child, so CurrentStatus will not
		/// read it until the next Evolve.
		/// </summary>
		public void Reset()
		{
			IsAdult = false;
			TotalAnimals = 0;
			TotalLives = 0;

			// Actual default is No Type, we're going to use 0 in place of it, and
			// report it as such (partially for my helper page - I keep track of
			// No Type/Normal (0) as time goes on).
			SwimFly = 0;
			RunPower = 0;

			SwimGrade = 'E';
			SwimLevel = 0;
			SwimPoints = 0;
			SwimBar = 0;

			FlyGrade = 'E';
			FlyLevel = 0;
			FlyPoints = 0;
			FlyBar = 0;

			RunGrade = 'E';
			RunLevel = 0;
			RunPoints = 0;
			RunBar = 0;

			PowerGrade = 'E';
			PowerLevel = 0;
			PowerPoints = 0;
			PowerBar = 0;
		}

		public void Evolve()
		{
			// Evolving an adult throws.
			if(isAdult == true) { throw new InvalidOperationException(); }

			// The type must be read before the axes are zeroed below; after zeroing,
			// CheckFirstEvolution would return Random.
			FirstEvolution = CheckFirstEvolution();
			// A Normal (Random) result raises no grade, because IncreaseGrade has no case for it.
			IncreaseGrade(FirstEvolution);

			IsAdult = true;
			// The animal count is per stage and starts again from 0 as an adult.
			TotalAnimals = 0;

			SwimFly = 0;
			RunPower = 0;
		}

		public void Reincarnate()
		{
			// Reincarnating a child throws.
			if(isAdult == false) { throw new InvalidOperationException(); }

			IsAdult = false;
			TotalAnimals = 0;

			// From the number of Chao that I've seen after their second
			// incarnation, it seems that there are several other stats
			// that also drop to 0, not just Power, Fly, Swim, Run, and
			// this happens consistently in all chao, from what I have
			// seen. I am unable to confirm this or deny it, however,
			// so I have not added this assumption to this sim.

			TotalLives += 1;

			SwimFly = 0;
			RunPower = 0;

			// Grades are kept, while levels restart at 1 and bars restart at 0.
			SwimLevel = 1;
			// Integer division drops the remainder: 437 points become 43.
			SwimPoints = SwimPoints / 10;
			SwimBar = 0;

			FlyLevel = 1;
			FlyPoints = FlyPoints / 10;
			FlyBar = 0;

			RunLevel = 1;
			RunPoints = RunPoints / 10;
			RunBar = 0;

			PowerLevel = 1;
			PowerPoints = PowerPoints / 10;
			PowerBar = 0;
		}

		/// <summary>
		/// Each case applies one axis lean, then adds the bar amounts in swim, fly, run, power
		/// order. For example, a child given Sa1YellowPenguin from a fresh Reset moves SwimFly from
		/// 0 to -0.1. Its bars go to swim 36, fly 12 and run 8, and power stays 0, because 0 - 24
		/// is floored at 0.
		/// </summary>
		public void GiveAnimal(Animal animal)
		{
			// Counted before the switch, so a value with no case still raises the count but
			// changes nothing else.
			TotalAnimals += 1;

			switch(animal)
			{
				// ------------
				// Yellow Styles
				// ------------
				case Animal.Sa1YellowPenguin:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(36, 12, 8, -24);
					break;
				case Animal.Sa1YellowSeal:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(40, -16, 0, 8);
					break;
				case Animal.Sa1YellowOtter:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(44, -4, 8, -16);
					break;
				case Animal.Sa2YellowPenguin:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(36, 12, 8, -24);
					break;
				case Animal.Sa2YellowSeal:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(40, -16, 0, 8);
					break;
				case Animal.Sa2YellowOtter:
					LeanTowardsStat(StatType.Swim);
					IncreaseStatBars(44, -4, 8, -16);
					break;
				// A Drive leans half as far as an animal and adds 24 to its own bar only.
				case Animal.Sa2YellowDrive:
					LeanTowardsStatDrive(StatType.Swim);
					IncreaseStatBars(24, 0, 0, 0);
					break;

				// ------------
				// Purple Styles
				// ------------
				case Animal.Sa1PurplePeacock:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(12, 48, -16, -12);
					break;
				case Animal.Sa1PurpleSwallow:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(20, 60, -24, 16);
					break;
				case Animal.Sa1PurpleParrot:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(0, 48, -20, 4);
					break;
				case Animal.Sa2PurplePeacock:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(0, 48, -20, 4);
					break;
				case Animal.Sa2PurpleParrot:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(0, 48, -20, 4);
					break;
				case Animal.Sa2PurpleCondor:
					LeanTowardsStat(StatType.Fly);
					IncreaseStatBars(20, 60, -24, 16);
					break;
				case Animal.Sa2PurpleDrive:
					LeanTowardsStatDrive(StatType.Fly);
					IncreaseStatBars(0, 24, 0, 0);
					break;

				// ------------
				// Green Styles
				// ------------
				case Animal.Sa1GreenDeer:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(-4, -12, 32, 16);
					break;
				case Animal.Sa1GreenRabbit:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(0, 8, 40, -16);
					break;
				case Animal.Sa1GreenKangaroo:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(-8, -8, 40, 8);
					break;
				case Animal.Sa2GreenRabbit:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(0, 8, 40, -16);
					break;
				case Animal.Sa2GreenCheetah:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(-8, -8, 40, 8);
					break;
				case Animal.Sa2GreenWarthog:
					LeanTowardsStat(StatType.Run);
					IncreaseStatBars(-4, -12, 32, 16);
					break;
				case Animal.Sa2GreenDrive:
					LeanTowardsStatDrive(StatType.Run);
					IncreaseStatBars(0, 0, 24, 0);
					break;

				// ------------
				// Red Styles
				// ------------
				case Animal.Sa1RedGorilla:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(-4, -8, 4, 40);
					break;
				case Animal.Sa1RedLion:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(8, -16, 4, 36);
					break;
				case Animal.Sa1RedElephant:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(-8, -16, 20, 36);
					break;
				case Animal.Sa2RedBear:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(8, -16, 4, 36);
					break;
				case Animal.Sa2RedTiger:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(-8, -16, 20, 36);
					break;
				case Animal.Sa2RedGorilla:
					LeanTowardsStat(StatType.Power);
					IncreaseStatBars(-4, -8, 4, 40);
					break;
				case Animal.Sa2RedDrive:
					LeanTowardsStatDrive(StatType.Power);
					IncreaseStatBars(0, 0, 0, 24);
					break;

				// ------------
				// Blue Styles
				// ------------
				case Animal.Sa1BlueMole:
					// Blue styles lean in a random direction: each call moves one axis one step,
					// either way.
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 8, 16, 16);
					break;
				case Animal.Sa1BlueKoala:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(20, 16, 4, 8);
					break;
				case Animal.Sa1BlueSkunk:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 12, 16, 12);
					break;
				case Animal.Sa2BlueSkunk:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 12, 16, 12);
					break;
				case Animal.Sa2BlueSheep:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 8, 16, 16);
					break;
				case Animal.Sa2BlueRaccoon:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(20, 16, 4, 8);
					break;

				// ------------
				// Transform Animals
				// ------------
				case Animal.Sa2GoldDragon:
					// The gold and black animals also lean randomly; they differ from one another
					// only in their bar amounts.
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(20, 4, 8, 32);
					break;
				case Animal.Sa2GoldUnicorn:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(16, 12, 36, 0);
					break;
				case Animal.Sa2GoldPhoenix:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(12, 32, 4, 16);
					break;
				case Animal.Sa2BlackHalfFish:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(32, 0, 8, 24);
					break;
				case Animal.Sa2BlackSkeletonDog:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 8, 32, 16);
					break;
				case Animal.Sa2BlackBat:
					LeanTowardsStat(StatType.Random);
					IncreaseStatBars(8, 40, 8, 8);
					break;
			}
		}

		// --------------------------------
		// Private Functions
		// --------------------------------
		private StatType CheckFirstEvolution()
		{
			// The arms are tested in order. First comes the Normal band, where both axes are
			// strictly inside ±0.5. Then the axis with the larger magnitude decides, and the
			// bounds settle the diagonals. For example, SwimFly -0.6 with RunPower -0.6 gives
			// Swim. SwimFly 0.7 with RunPower 0.7 gives Power, SwimFly -0.7 with RunPower 0.7
			// gives Swim, and SwimFly 0.7 with RunPower -0.7 gives Run.
			if(
				(SwimFly > -0.5M && SwimFly < 0.5M)
				&&
				(RunPower > -0.5M && RunPower < 0.5M)
				)
			{
				return StatType.Random;
			}
			else if(
				(SwimFly <= -0.5M)
				&&
				(RunPower >= SwimFly && RunPower <= -SwimFly)
				)
			{
				return StatType.Swim;
			}
			else if(
				(RunPower <= -0.5M)
				&&
				(SwimFly > RunPower && SwimFly <= -RunPower)
				)
			{
				return StatType.Run;
			}
			else if(
				(RunPower >= 0.5M)
				&&
				(SwimFly <= RunPower && SwimFly > -RunPower)
				)
			{
				return StatType.Power;
			}
			else if(
				(SwimFly >= 0.5M)
				&&
				(RunPower < SwimFly && RunPower > -SwimFly)
				)
			{
				return StatType.Fly;
			}

			// Not reached: every point outside the Normal band meets one of the arms above.
			return StatType.Random;
		}

		/// <summary>
		/// Random.Next excludes its upper bound, so grade E yields 11 to 15. Each higher grade
		/// shifts the range up by 3, and S yields 26 to 30. Any other character throws
		/// ArgumentException.
		/// </summary>
		private static int GetPointsForNextLevel(char grade)
		{
			Random prng = new Random();

			switch(grade)
			{
				case 'E': return prng.Next(11, 16);
				case 'D': return prng.Next(14, 19);
				case 'C': return prng.Next(17, 22);
				case 'B': return prng.Next(20, 25);
				case 'A': return prng.Next(23, 28);
				case 'S': return prng.Next(26, 31);
				default: throw new ArgumentException();
			}
		}

		/// <summary>
		/// S has no case, so it stays S. A Random type matches no case, so no grade changes.
		/// </summary>
		private void IncreaseGrade(StatType type)
		{
			switch(type)
			{
				case StatType.Swim:
					switch(SwimGrade)
					{
						case 'E': SwimGrade = 'D'; break;
						case 'D': SwimGrade = 'C'; break;
						case 'C': SwimGrade = 'B'; break;
						case 'B': SwimGrade = 'A'; break;
						case 'A': SwimGrade = 'S'; break;
					}
					break;
				case StatType.Fly:
					switch(FlyGrade)
					{
						case 'E': FlyGrade = 'D'; break;
						case 'D': FlyGrade = 'C'; break;
						case 'C': FlyGrade = 'B'; break;
						case 'B': FlyGrade = 'A'; break;
						case 'A': FlyGrade = 'S'; break;
					}
					break;
				case StatType.Run:
					switch(RunGrade)
					{
						case 'E': RunGrade = 'D'; break;
						case 'D': RunGrade = 'C'; break;
						case 'C': RunGrade = 'B'; break;
						case 'B': RunGrade = 'A'; break;
						case 'A': RunGrade = 'S'; break;
					}
					break;
				case StatType.Power:
					switch(PowerGrade)
					{
						case 'E': PowerGrade = 'D'; break;
						case 'D': PowerGrade = 'C'; break;
						case 'C': PowerGrade = 'B'; break;
						case 'B': PowerGrade = 'A'; break;
						case 'A': PowerGrade = 'S'; break;
					}
					break;
			}
		}

		/// <summary>
		/// The level always goes up. Points are added only while below 4000 and then capped; for
		/// example, 3990 plus 14 becomes 4000.
		/// </summary>
		private void LevelUpSwim()
		{
			SwimLevel += 1;
			if(SwimPoints < 4000)
			{
				SwimPoints += GetPointsForNextLevel(SwimGrade);
				if(SwimPoints > 4000) { SwimPoints = 4000; }
			}
		}

		private void LevelUpFly()
		{
			FlyLevel += 1;
			if(FlyPoints < 4000)
			{
				FlyPoints += GetPointsForNextLevel(FlyGrade);
				if(FlyPoints > 4000) { FlyPoints = 4000; }
			}
		}

		private void LevelUpRun()
		{
			RunLevel += 1;
			if(RunPoints < 4000)
			{
				RunPoints += GetPointsForNextLevel(RunGrade);
				if(RunPoints > 4000) { RunPoints = 4000; }
			}
		}

		private void LevelUpPower()
		{
			PowerLevel += 1;
			if(PowerPoints < 4000)
			{
				PowerPoints += GetPointsForNextLevel(PowerGrade);
				if(PowerPoints > 4000) { PowerPoints = 4000; }
			}
		}

		/// <summary>
		/// An adult moves half as far as a child: 0.05 instead of 0.1. Each step passes through the
		/// axis setters, so a step past ±1 is dropped.
		/// </summary>
		private void LeanTowardsStat(StatType type)
		{
			decimal changeAmount = isAdult ? 0.05M : 0.1M;
			switch(type)
			{
				case StatType.Swim:
					SwimFly -= changeAmount;
					break;
				case StatType.Fly:
					SwimFly += changeAmount;
					break;
				case StatType.Run:
					RunPower -= changeAmount;
					break;
				case StatType.Power:
					RunPower += changeAmount;
					break;
				case StatType.Random:
					// No easy way to make the PRNG non-static,
					// so we're shamefully doing this instead
					Random prng = new Random();
					// Next(1, 5) returns 1 to 4, so each of the four directions can be chosen.
					switch(prng.Next(1, 5))
					{
						case 1:
							SwimFly -= changeAmount;
							break;
						case 2:
							SwimFly += changeAmount;
							break;
						case 3:
							RunPower -= changeAmount;
							break;
						case 4:
							RunPower += changeAmount;
							break;
					}
					break;
			}
		}

		private void LeanTowardsStatDrive(StatType type)
		{
			// A Drive step is half an animal step: 0.05 for a child and 0.025 for an adult.
			decimal changeAmount = isAdult ? 0.025M : 0.05M;

			switch(type)
			{
				case StatType.Swim:
					SwimFly -= changeAmount;
					break;
				case StatType.Fly:
					SwimFly += changeAmount;
					break;
				case StatType.Run:
					RunPower -= changeAmount;
					break;
				case StatType.Power:
					RunPower += changeAmount;
					break;
				case StatType.Random:
					// No easy way to make the PRNG non-static,
					// so we're shamefully doing this instead
					Random prng = new Random();
					switch(prng.Next(1, 5))
					{
						case 1:
							SwimFly -= changeAmount;
							break;
						case 2:
							SwimFly += changeAmount;
							break;
						case 3:
							RunPower -= changeAmount;
							break;
						case 4:
							RunPower += changeAmount;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Each bar is handled the same way: add the amount, then if the sum reaches 100, either
		/// pin it at 99 once the level is 99 or subtract 100 and level up, then floor it at 0. The
		/// largest amount is 60 and a bar holds at most 99, so one subtraction brings it back below
		/// 100. For example, 80 + 36 = 116 becomes 16 with one level-up, and 10 - 24 becomes 0.
		/// </summary>
		private void IncreaseStatBars(int swimAmount, int flyAmount, int runAmount, int powerAmount)
		{
			// The value is worked out in a local and written once through the property, so a
			// single notice is raised per bar.
			int newSwimBar = swimBar;
			newSwimBar += swimAmount;
			if(newSwimBar >= 100)
			{
				if(SwimLevel >= 99) { newSwimBar = 99; }
				else
				{
					newSwimBar -= 100;
					LevelUpSwim();
				}
			}
			if(newSwimBar < 0) { newSwimBar = 0; }
			SwimBar = newSwimBar;

			int newFlyBar = flyBar;
			newFlyBar += flyAmount;
			if(newFlyBar >= 100)
			{
				if(FlyLevel >= 99) { newFlyBar = 99; }
				else
				{
					newFlyBar -= 100;
					LevelUpFly();
				}
			}
			if(newFlyBar < 0) { newFlyBar = 0; }
			FlyBar = newFlyBar;

			int newRunBar = runBar;
			newRunBar += runAmount;
			if(newRunBar >= 100)
			{
				if(RunLevel >= 99) { newRunBar = 99; }
				else
				{
					newRunBar -= 100;
					LevelUpRun();
				}
			}
			if(newRunBar < 0) { newRunBar = 0; }
			RunBar = newRunBar;

			int newPowerBar = powerBar;
			newPowerBar += powerAmount;
			if(newPowerBar >= 100)
			{
				if(PowerLevel >= 99) { newPowerBar = 99; }
				else
				{
					newPowerBar -= 100;
					LevelUpPower();
				}
			}
			if(newPowerBar < 0) { newPowerBar = 0; }
			PowerBar = newPowerBar;
		}
	}
}
