/*
 * Keeps health users, their daily statistics and their daily meals in a process-local list, so the
 * health client interface works without a remote service. Each user model owns its own statistic
 * and meal lists. A user must therefore be saved before any statistic or meal for it, and removing
 * the user discards both lists. The public save methods validate input and put problems in the
 * returned model's Errors, then hand off to private upserts. These match records by id, copy the
 * editable fields and re-append the record. New ids combine the user id with one of three static
 * counters shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryClientHealthService : IClientHealthService
    {

        /// <summary>
        /// Static, so every instance in the process draws from the same sequence. Each counter is
        /// incremented before use, so the first generated id ends in 0001. The counters are global,
        /// not per user, so a second user's first record gets the next number.
        /// </summary>
        private static int _healthUserCounter;
        private static int _healthUserDailyStatisticCounter;
        private static int _healthUserDailyMealCounter;

        public InMemoryClientHealthService()
        {
            HealthUsers = new List<InMemoryHealthUserModel>();
        }

        /// <summary>
        /// Backing store for all users; its order changes on every update, because a saved user is
        /// removed and added again at the end.
        /// </summary>
        public List<InMemoryHealthUserModel> HealthUsers { get; set; }

        /// <summary>
        /// Upserts a user keyed by UserId. Validation stops at the first problem and returns a
        /// model holding only that error. On success a fresh model carries the stored ids and
        /// timestamps, which is how callers learn the generated HealthUserId.
        /// </summary>
        public HealthUserReturnModel SaveHealthUser(HealthUser healthUser)
        {
            var model = new HealthUserReturnModel();

            if (healthUser == null)
            {
                model.Errors.Add("HealthUser model is empty!");
                return model;
            }

            if (string.IsNullOrEmpty(healthUser.UserId))
            {
                model.Errors.Add("UserId is empty!");
                return model;
            }

            var saveResult = SaveUserInternal(healthUser);
            if (saveResult == null)
            {
                model.Errors.Add("Failed to save user!");
            }
            else
            {
                model = new HealthUserReturnModel
                {
                    IsSuccess = true,
                    UserId = saveResult.UserId,
                    HealthUserId = saveResult.HealthUserId,
                    CreatedUtc = saveResult.CreatedUtc,
                    ModifiedUtc = saveResult.ModifiedUtc
                };
            }

            return model;
        }

        /// <summary>
        /// Returns the stored object itself, not a copy, so changes a caller makes to its
        /// properties show up in later reads; an unknown userId gives null.
        /// </summary>
        public HealthUser GetHealthUser(string userId)
        {
            var user = GetHealthUserInternal(userId);
            if (user == null)
            {
                return null;
            }
            return user;
        }

        /// <summary>
        /// Removing the user also drops its statistics and meals, since they are held only on the
        /// user model; returns false when no user has that id.
        /// </summary>
        public bool RemoveHealthUser(string userId)
        {
            var user = GetHealthUserInternal(userId);
            if (user == null)
            {
                return false;
            }

            HealthUsers.Remove(user);
            return true;
        }

        /// <summary>
        /// Checks in order: non-null input, a non-empty UserId, a Date other than DateTime.MinValue
        /// (the value of an unset DateTime), and an existing user with that UserId. Each failure
        /// returns a model holding just that one error.
        /// </summary>
        public HealthUserDailyStatisticReturnModel SaveUserDailyStatistic(HealthUserDailyStatistic healthUserDailyStatistic)
        {
            var model = new HealthUserDailyStatisticReturnModel();

            if (healthUserDailyStatistic == null)
            {
                model.Errors.Add("HealthUserDailyStatistic model is empty!");
                return model;
            }

            if (string.IsNullOrEmpty(healthUserDailyStatistic.UserId))
            {
                model.Errors.Add("UserId is empty!");
                return model;
            }


            if (healthUserDailyStatistic.Date == DateTime.MinValue)
            {
                model.Errors.Add("Date is invalid!");
                return model;
            }

            var healthUser = GetHealthUserInternal(healthUserDailyStatistic.UserId);
            if (healthUser != null)
            {

                // Searches only this user's entries for the incoming id, so an id that belongs to
                // another user is not found and the save creates a new record instead.
                var statisticModel = healthUser.UserDailyStatistics.FirstOrDefault(x => x.HealthUserDailyStatisticId == healthUserDailyStatistic.HealthUserDailyStatisticId);
                if (statisticModel != null && healthUser.UserId != healthUserDailyStatistic.UserId)
                {
                    model.Errors.Add("User daily statistic with id " + healthUserDailyStatistic.HealthUserDailyStatisticId + " is not connected to userId: " + healthUserDailyStatistic.UserId);
                    return model;
                }

                // Passes the caller's own object to the upsert, which rewrites its Date to
                // midnight, so the caller sees that change after the call.
                var resultModel = SaveUserDailyStatisticInternal(healthUser, healthUserDailyStatistic);

                if (resultModel == null)
                {
                    model.Errors.Add("Failed to save user daily statistic!");
                }
                else
                {
                    model.IsSuccess = true;
                    model.HealthUserDailyStatisticId = resultModel.HealthUserDailyStatisticId;
                    model.CreatedUtc = resultModel.CreatedUtc;
                    model.ModifiedUtc = resultModel.ModifiedUtc;
                }
            }
            else
            {
                model.Errors.Add("Health User with Userid: " + healthUserDailyStatistic.UserId + " not found!");
            }
            return model;
        }

        /// <summary>
        /// Returns entries whose Date lies between FromDate and ToDate, with both ends included.
        /// Stored dates are at midnight, so a FromDate of 08:00 on some day leaves that day out,
        /// while a ToDate of 08:00 keeps it. An unknown user gives null, and a known user with
        /// nothing in range gives an empty list; userPeriodParams must not be null.
        /// </summary>
        public IEnumerable<HealthUserDailyStatistic> GetUserDailyStatistics(HealthUserPeriodParams userPeriodParams)
        {
            var user = GetHealthUserInternal(userPeriodParams.UserId);
            if (user != null)
            {
                var result = user.UserDailyStatistics
                    .Where(x => x.UserId == userPeriodParams.UserId && x.Date >= userPeriodParams.FromDate && x.Date <= userPeriodParams.ToDate)
                    .ToList();
                return result;
            }

            return null;
        }

        /// <summary>
        /// Both the owning userId and the statistic id must match; false means either the user or
        /// the entry under that user was not found.
        /// </summary>
        public bool RemoveUserDailyStatistic(string userId, string healthUserDailyStatisticId)
        {
            var user = GetHealthUserInternal(userId);
            if (user != null)
            {
                var statisticItem = user.UserDailyStatistics.FirstOrDefault(x => x.UserId == userId && x.HealthUserDailyStatisticId == healthUserDailyStatisticId);
                if (statisticItem != null)
                {
                    user.UserDailyStatistics.Remove(statisticItem);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same flow as SaveUserDailyStatistic, applied to meals: the same four checks in the same
        /// order, then an upsert matched by HealthUserDailyMealId within this user's meals only.
        /// </summary>
        public HealthUserDailyMealReturnModel SaveUserDailyMeal(HealthUserDailyMeal userDailyMeal)
        {
            var model = new HealthUserDailyMealReturnModel();

            if (userDailyMeal == null)
            {
                model.Errors.Add("HealthUserDailyMeal model is empty!");
                return model;
            }

            if (string.IsNullOrEmpty(userDailyMeal.UserId))
            {
                model.Errors.Add("UserId is empty!");
                return model;
            }


            if (userDailyMeal.Date == DateTime.MinValue)
            {
                model.Errors.Add("Date is invalid!");
                return model;
            }

            var healthUser = GetHealthUserInternal(userDailyMeal.UserId);
            if (healthUser != null)
            {
                var userMealModel = healthUser.UserDailyMeals.FirstOrDefault(x => x.HealthUserDailyMealId == userDailyMeal.HealthUserDailyMealId);
                if (userMealModel != null && healthUser.UserId != userDailyMeal.UserId)
                {
                    model.Errors.Add("User daily meal with id " + userDailyMeal.HealthUserDailyMealId + " is not connected to userId: " + userDailyMeal.UserId);
                    return model;
                }

                // A missing or unknown meal id yields a new record with a generated id; the id
                // that was sent in is not kept.
                var resultModel = SaveUserDailyMealInternal(healthUser, userDailyMeal);

                if (resultModel == null)
                {
                    model.Errors.Add("Failed to save user daily meal!");
                }
                else
                {
                    model.IsSuccess = true;
                    model.CreatedUtc = resultModel.CreatedUtc;
                    model.ModifiedUtc = resultModel.ModifiedUtc;
                    model.HealthUserDailyMealId = resultModel.HealthUserDailyMealId;
                }
            }
            else
            {
                model.Errors.Add("Health User with Userid: " + userDailyMeal.UserId + " not found!");
            }
            return model;
        }

        /// <summary>
        /// Same inclusive range rules, and the same null-versus-empty result, as
        /// GetUserDailyStatistics, applied to the meal list.
        /// </summary>
        public IEnumerable<HealthUserDailyMeal> GetUserDailyMeals(HealthUserPeriodParams userPeriodParams)
        {
            var user = GetHealthUserInternal(userPeriodParams.UserId);
            if (user != null)
            {
                var result = user.UserDailyMeals
                    .Where(x => x.UserId == userPeriodParams.UserId && x.Date >= userPeriodParams.FromDate && x.Date <= userPeriodParams.ToDate)
                    .ToList();
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the user exists and holds a meal with this id and the same
        /// UserId.
        /// </summary>
        public bool RemoveUserDailyMeal(string userId, string healthUserDailyMealId)
        {
            var user = GetHealthUserInternal(userId);
            if (user != null)
            {
                var dailyMealItem = user.UserDailyMeals.FirstOrDefault(x => x.UserId == userId && x.HealthUserDailyMealId == healthUserDailyMealId);
                if (dailyMealItem != null)
                {
                    user.UserDailyMeals.Remove(dailyMealItem);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Example: for userId "u7" with the counter at 3 before the call, the result is
        /// "HUU_u7_0004". D4 pads to at least four digits but never cuts longer values, so the
        /// ten-thousandth id ends in 10000.
        /// </summary>
        private string CreateNew_HealthUserId(string userId)
        {
            _healthUserCounter++;
            var result = "HUU_" + userId + "_" + _healthUserCounter.ToString("D4");
            return result;
        }

        /// <summary>
        /// Same scheme as the user id, but with its own counter and the HUS_ prefix, so statistic
        /// numbers run independently of user and meal numbers.
        /// </summary>
        private string CreateNew_HealthUserDailyStatisticId(string userId)
        {
            _healthUserDailyStatisticCounter++;
            var result = "HUS_" + userId + "_" + _healthUserDailyStatisticCounter.ToString("D4");
            return result;
        }

        private string CreateNew_HealthUserDailyMealId(string userId)
        {
            _healthUserDailyMealCounter++;
            var result = "HUM_" + userId + "_" + _healthUserDailyMealCounter.ToString("D4");
            return result;
        }


        private InMemoryHealthUserModel GetHealthUserInternal(string userId)
        {
            return HealthUsers.FirstOrDefault(x => x.UserId == userId);
        }


        /// <summary>
        /// Upserts the user. An existing user keeps its HealthUserId and CreatedUtc, while a new
        /// one gets both here. Either way the editable fields are overwritten from the input and
        /// ModifiedUtc is refreshed.
        /// </summary>
        private InMemoryHealthUserModel SaveUserInternal(HealthUser healthUser)
        {
            var resultModel = HealthUsers.FirstOrDefault(x => x.UserId == healthUser.UserId);

            if (resultModel == null)
            {
                resultModel = new InMemoryHealthUserModel
                {
                    UserId = healthUser.UserId,
                    HealthUserId = CreateNew_HealthUserId(healthUser.UserId),
                    CreatedUtc = DateTime.UtcNow
                };
            }
            else
            {
                // Taken out here and added back below, so new and existing users share one add
                // path; the updated user ends up last in the list.
                HealthUsers.Remove(resultModel);
            }

            // Base props
            resultModel.BornYear = healthUser.BornYear;
            resultModel.Gender = healthUser.Gender;
            resultModel.LengthInCentimeters = healthUser.LengthInCentimeters;
            resultModel.GoalWeightInKilos = healthUser.GoalWeightInKilos;

            // Tech props
            resultModel.ModifiedUtc = DateTime.UtcNow;

            HealthUsers.Add(resultModel);

            return resultModel;
        }


        /// <summary>
        /// An update changes only Note, Feeling, WeightInKilos and ModifiedUtc. The stored UserId
        /// and Date stay as first saved, so a different Date in an update request is not applied to
        /// an existing entry.
        /// </summary>
        private InMemoryHealthUserDailyStatistic SaveUserDailyStatisticInternal(InMemoryHealthUserModel inMemoryHealthUser,
            HealthUserDailyStatistic healthUserDailyStatistic)
        {
            // Drops the time of day, so 14:30 on a day becomes 00:00 that day; the new DateTime
            // has Kind Unspecified, whatever Kind the input had.
            healthUserDailyStatistic.Date = new DateTime(healthUserDailyStatistic.Date.Year, healthUserDailyStatistic.Date.Month, healthUserDailyStatistic.Date.Day);

            var resultModel = inMemoryHealthUser.UserDailyStatistics.FirstOrDefault(x => x.HealthUserDailyStatisticId == healthUserDailyStatistic.HealthUserDailyStatisticId);

            if (resultModel == null)
            {
                resultModel = new InMemoryHealthUserDailyStatistic
                {
                    HealthUserDailyStatisticId = CreateNew_HealthUserDailyStatisticId(healthUserDailyStatistic.UserId),
                    UserId = healthUserDailyStatistic.UserId,
                    Date = healthUserDailyStatistic.Date,
                    CreatedUtc = DateTime.UtcNow
                };
            }
            else
            {
                // Removed here and re-added below, which moves the updated entry to the end of the
                // user's list.
                inMemoryHealthUser.UserDailyStatistics.Remove(resultModel);
            }

            // Base props
            resultModel.Note = healthUserDailyStatistic.Note;
            resultModel.Feeling = healthUserDailyStatistic.Feeling;
            resultModel.WeightInKilos = healthUserDailyStatistic.WeightInKilos;

            // Tech props
            resultModel.ModifiedUtc = DateTime.UtcNow;

            inMemoryHealthUser.UserDailyStatistics.Add(resultModel);

            return resultModel;
        }


        /// <summary>
        /// Mirrors the statistic upsert: an update changes only Note, MealType, TotalKcal and
        /// ModifiedUtc, while UserId and Date keep their first values.
        /// </summary>
        private InMemoryHealthUserDailyMeal SaveUserDailyMealInternal(InMemoryHealthUserModel inMemoryHealthUser,
            HealthUserDailyMeal healthUserDailyMeal)
        {
            // Truncates the caller's Date to midnight, as statistic dates are, so range queries
            // compare whole days.
            healthUserDailyMeal.Date = new DateTime(healthUserDailyMeal.Date.Year, healthUserDailyMeal.Date.Month, healthUserDailyMeal.Date.Day);

            var resultModel = inMemoryHealthUser.UserDailyMeals.FirstOrDefault(x => x.HealthUserDailyMealId == healthUserDailyMeal.HealthUserDailyMealId);

            if (resultModel == null)
            {
                resultModel = new InMemoryHealthUserDailyMeal
                {
                    HealthUserDailyMealId = CreateNew_HealthUserDailyMealId(healthUserDailyMeal.UserId),
                    UserId = healthUserDailyMeal.UserId,
                    Date = healthUserDailyMeal.Date,
                    CreatedUtc = DateTime.UtcNow
                };
            }
            else
            {
                inMemoryHealthUser.UserDailyMeals.Remove(resultModel);
            }

            // Base props
            resultModel.Note = healthUserDailyMeal.Note;
            resultModel.MealType = healthUserDailyMeal.MealType;
            resultModel.TotalKcal = healthUserDailyMeal.TotalKcal;

            // Tech props
            resultModel.ModifiedUtc = DateTime.UtcNow;

            inMemoryHealthUser.UserDailyMeals.Add(resultModel);

            return resultModel;
        }
    }
}
