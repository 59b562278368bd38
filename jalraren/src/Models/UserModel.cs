/*
 * Groups the data shapes for user balance, payment, payment log, balance history, ad watching and
 * game-terms acceptance as classes nested in UserModel. Every Root* class uses one envelope: a
 * Value payload plus ErrorCode, ErrorMessage and ProcessResult, which Newtonsoft.Json fills from
 * matching JSON keys. UserBalanceHistory adds computed, read-only display properties that derive a
 * price string, a localized type label and a formatted date from its stored fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalraren.Models
{
    public class UserModel
    {
        public class UserBalance
        {
            public int Id { get; set; }
            public int UserId { get; set; }
            public decimal Amount { get; set; }
            public DateTime CreateDate { get; set; }
            public DateTime? UpdateDate { get; set; }
        }
        public class UserBalancePlus
        {
            public string TransactionId { get; set; }
            public int UserId { get; set; }
            public decimal Amount { get; set; }
            public string Channel { get; set; }
            /// <summary>
            /// Card and package details for a balance top-up travel nested in this object, not as
            /// separate fields.
            /// </summary>
            public Payment Payment { get; set; }
        }
        public class Payment
        {
            public string TransactionId { get; set; }
            public string NameSurname { get; set; }
            public string CreditCard { get; set; }
            public string ExpireDate { get; set; }
            public string Cvv { get; set; }
            public string PackageId { get; set; }
            public string Price { get; set; }
            public int PaymentType { get; set; }
            public string Lang { get; set; }
            public string Result { get; set; }
            public string ReturnedOrderId { get; set; }
        }
        public class UserPaymentLog
        {
            /// <summary>
            /// Id, ProcessDate and CompletionDate have getters only, so nothing outside the class
            /// can assign them.
            /// </summary>
            public int Id { get; }
            public Guid TransactionId { get; set; }
            public int UserId { get; set; }
            public int BalanceId { get; set; }
            public string CardInfo { get; set; }
            public string CardNameSurname { get; set; }
            public int PackageId { get; set; }
            public int PaymentType { get; set; }
            public decimal PackagePrice { get; set; }
            public bool? PaymentSuccessful { get; set; }
            public string BankMessage { get; set; }
            public string ReturnedOrderId { get; set; }
            public DateTime ProcessDate { get; }
            public DateTime? CompletionDate { get; }
        }
        public class UserBalanceHistory
        {
            public int Id { get; set; }
            /// <summary>
            /// Appends " BGJ" to Amount's culture-dependent default text, so an amount of 150.5
            /// shows as "150.5 BGJ" under an invariant-style culture.
            /// </summary>
            public string Pricetxt => Amount.ToString() + " BGJ";
            public string Type
            {
                get
                {
                    // ProcessType 1 maps to the OYUN_OYNAMA resource and 2 to PARA_YATIRMA. Both
                    // are read from AppResources on each get, so the current UI language applies.
                    // Any other value yields an empty string.
                    switch (ProcessType)
                    {
                        case 1:
                            return Resources.AppResources.OYUN_OYNAMA;

                        case 2:
                            return Resources.AppResources.PARA_YATIRMA;
                    }

                    return "";
                }
            }
            public string bgcolor { get; set; }
            /// <summary>
            /// Two-digit day, month and year followed by 24-hour time. The "/" is replaced by the
            /// current culture's date separator.
            /// </summary>
            public string datetxt => ProcessDate.ToString("dd/MM/yy HH:mm");
            public Guid TransactionId { get; set; }
            public int UserId { get; set; }
            /// <summary>
            /// Stored as a byte, so values run from 0 to 255, but only 1 and 2 receive a label in
            /// Type.
            /// </summary>
            public byte ProcessType { get; set; }
            public decimal Amount { get; set; }
            public DateTime ProcessDate { get; set; }
        }
        public class RootUserBalance
        {
            [JsonProperty("Value")]
            public UserBalance Value { get; set; }
            [JsonProperty("ErrorCode")]
            public string ErrorCode { get; set; }
            [JsonProperty("ErrorMessage")]
            public string ErrorMessage { get; set; }
            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }
        public class RootUserBalanceHistory
        {
            [JsonProperty("Value")]
            public List<UserBalanceHistory> Value { get; set; }
            [JsonProperty("ErrorCode")]
            public string ErrorCode { get; set; }
            [JsonProperty("ErrorMessage")]
            public string ErrorMessage { get; set; }
            [JsonProperty("ProcessResult")]
            public bool ProcessResult { get; set; }
        }
        public class ValueWatchAd
        {
            [JsonProperty("Status")]
            public bool Status { get; set; }
            [JsonProperty("Message")]
            public string Message { get; set; }
        }
        public class RootUserWatchAds
        {
            /// <summary>
            /// Without JsonProperty attributes, Newtonsoft.Json still binds the same Value,
            /// ErrorCode, ErrorMessage and ProcessResult keys by matching property names.
            /// </summary>
            public ValueWatchAd Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
        public class UserGameTerms
        {
            public int Id { get; set; }
            public int UserId { get; set; }
            public bool Accepted { get; set; }
            public DateTime ProcessDate { get; set; }
        }

        public class RootUserGameTerms
        {
            public UserGameTerms Value { get; set; }
            public string ErrorCode { get; set; }
            public string ErrorMessage { get; set; }
            public bool ProcessResult { get; set; }
        }
    }
}
