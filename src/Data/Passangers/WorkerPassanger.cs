/*
 * A worker passenger holds a set of coins for paying a fare. CreateCoins first builds an exact
 * payment for the ticket price through GetCoinsSet and keeps a copy of it as nessesaryCoins. It
 * then pads coins with random extra coins. The static tables give each coin type its value and an
 * int index, and they list which coins may be picked next for each amount still owed.
 */
using Data.Passangers;
using Flunity.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Data.Passangers {
    [Serializable]
    public class WorkerPassanger : PassangerData {
        public WorkerCharacter character;
        public List<WorkerPassangerCoins> coins;
        public List<WorkerPassangerCoins> nessesaryCoins;

        public WorkerPassanger() {
            type = PassangerType.WORKER;
        }

        public static Dictionary<WorkerCharacter, int> CHAR_FRAMES_MAP = new Dictionary<WorkerCharacter, int> {
            { WorkerCharacter.CHAR_1, 0 },
            { WorkerCharacter.CHAR_2, 1 }
        };

        public static Dictionary<WorkerPassangerCoins, int> COINS_FRAMES_MAP = new Dictionary<WorkerPassangerCoins, int> {
            { WorkerPassangerCoins.COIN_5, 0 },
            { WorkerPassangerCoins.COIN_3, 1 },
            { WorkerPassangerCoins.COIN_2, 2 },
            { WorkerPassangerCoins.COIN_1, 3 }
        };

        public static Dictionary<WorkerPassangerCoins, int> COINS_VALUES = new Dictionary<WorkerPassangerCoins, int> {
            { WorkerPassangerCoins.COIN_1, 1 },
            { WorkerPassangerCoins.COIN_2, 2 },
            { WorkerPassangerCoins.COIN_3, 3 },
            { WorkerPassangerCoins.COIN_5, 5 }
        };

        /// <summary>
        /// For each amount still owed, lists only coins whose value does not exceed it, so the
        /// picks in GetCoinsSet always end at exactly zero. For example, 4 allows COIN_1 or COIN_2
        /// but never COIN_3 or COIN_5. Only amounts 1 to 10 have entries.
        /// </summary>
        public static Dictionary<int, List<WorkerPassangerCoins>> COINS_SETS = new Dictionary<int, List<WorkerPassangerCoins>> {
            { 1,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_1 } },
            { 2,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_1, WorkerPassangerCoins.COIN_2 } },
            { 3,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_1, WorkerPassangerCoins.COIN_2 } },
            { 4,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_1, WorkerPassangerCoins.COIN_2 } },
            { 5,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_2, WorkerPassangerCoins.COIN_5 } },
            { 6,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_2, WorkerPassangerCoins.COIN_5 } },
            { 7,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_5 } },
            { 8,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_5 } },
            { 9,  new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_5 } },
            { 10, new List<WorkerPassangerCoins>() { WorkerPassangerCoins.COIN_5 } }
       };

        public static int GetCoinValue(WorkerPassangerCoins coinType) {
            return COINS_VALUES[coinType];
        }

        public void CreateCoins(int ticketPrice) {
            coins = GetCoinsSet(ticketPrice);
            // The copy is taken before padding, so nessesaryCoins holds only the exact payment,
            // while coins also receives the extras.
            nessesaryCoins = coins.ToList();
            // The && binds tighter than ||, so coins are always added until there are 4. After
            // that, coins are added while a random bool is true and fewer than 5 are held. For
            // example, 2 exact coins become 4, then possibly 5; a set that already has 5 or more
            // gets nothing added.
            while (RandomUtil.RandomBool() && coins.Count < 5 || coins.Count <= 3) {
                coins.Add(EnumHelper.RandomEnumValue<WorkerPassangerCoins>());
            }
        }

        public List<WorkerPassangerCoins> GetCoinsSet(int ticketPrice) {
            var coinsSet = new List<WorkerPassangerCoins>();
            
            var remainCountToPay = ticketPrice;
            // A price of 0 or less returns an empty set. A price above 10 reaches a key that
            // COINS_SETS lacks, and the lookup throws.
            while(remainCountToPay > 0) {
                // Example for price 6: if COIN_2 is picked, 4 remains; then COIN_1 or COIN_2 are
                // picked until 0 remains.
                var coin = COINS_SETS[remainCountToPay].PickRandom();
                coinsSet.Add(coin);
                remainCountToPay -= COINS_VALUES[coin];
            }
            return coinsSet;
        }
    }
}
