using System;
using System.Collections.Generic;

namespace RU.TorvaTro.MiraLix.Pdf.Ex {
	/// <summary>
	/// Plain property bag with no validation: every string starts as null, and the empty
	/// constructor sets nothing.
	/// </summary>
	public class User {
		#region Organization Info
		
		/// <summary>
		/// Город представительства
		/// </summary>
		public string City {get; set;}

		/// <summary>
		/// Короткое имя организации
		/// </summary>
		public string OrgShortName {get; set;}

		/// <summary>
		/// Полное имя организации
		/// </summary>
		public string OrgFullName {get; set;}
		
		/// <summary>
		/// Должность руководителя
		/// </summary>
		public string BossTitle {get; set;}
		
		/// <summary>
		/// Manually entered form of BossTitle, kept apart from the plain value; CustomPadeg has a
		/// flag of matching name.
		/// </summary>
		public string CustomBossTitlePoditPadeg {get; set;}
		
		public string CustomBossTitleImenitPadeg {get; set;}
		
		/// <summary>
		/// ФИО руководителя
		/// </summary>
		public string BossName {get; set;}
		
		public string CustomBossNamePadeg {get; set;}
		
		public string CustomBossInitials {get; set;}
		
		/// <summary>
		/// Дейс-вует
		/// </summary>
		public string BossPower {get; set;}
		
		#endregion
		
		#region User Info
		
		/// <summary>
		/// ФИО пользователя
		/// </summary>
		public string UserName {get; set;}

		/// <summary>
		/// Страховой номер пенсионного страхования
		/// </summary>
		public string Snils {get; set;}

		/// <summary>
		/// These Custom strings hold entered text, while CustomPadeg holds only true/false flags
		/// under matching names.
		/// </summary>
		public string CustomUserNameDatel {get; set;}
		public string CustomUserNameVinit {get; set;}
		public string CustomUserNamePadeg {get; set;}
		public string CustomUserInitials {get; set;}
		
		/// <summary>
		/// Серия и номер удостоверения личности
		/// </summary>
		public string UserPassportSn {get; set;}
		
		/// <summary>
		/// Кем и когда выдан паспорт
		/// </summary>
		public string UserPassportIssuerAndDate {get; set;}
		
		/// <summary>
		/// Действие доверенности от
		/// </summary>
		public DateTime UserWarrantDateFrom {get; set;}
		
		/// <summary>
		/// Действие доверенности по
		/// </summary>
		public DateTime UserWarrantDateTo {get; set;}
		
		#endregion
		
		public Ru.TorvaTro.MiraLix.Classes.ExternalSystemType ExSystem {get; set;}
		/// <summary>
		/// Keys and values are free strings; no required key set is enforced here.
		/// </summary>
		public Dictionary<string, string> UserDn {get; set;}
		
		public string CertificateRequestB64 {get; set;}
		/// <summary>
		/// Unlike the warrant dates and BirthDate, these are nullable, so an absent value is null
		/// rather than DateTime.MinValue.
		/// </summary>
		public DateTime? RequestCreateDate {get; set;}
		public DateTime? RequestLiveUntil {get; set;}
		public string OrderNumber {get; set;}
		
		public bool IsCertLifeDateExists {get; set;}
		
		public string OrgInn {get; set;}
		
		public string Gender {get; set;}
		/// <summary>
		/// Non-nullable, so an unset birth date reads as DateTime.MinValue, not null.
		/// </summary>
		public DateTime BirthDate {get; set;}
		public string PassportIssuerCode {get; set;}
		
		public string Phone {get; set;}

		/// <summary>
		/// IsLegal, IsIP and IsAgentScheme are independent flags; nothing here keeps them mutually
		/// exclusive.
		/// </summary>
		public bool IsLegal {get; set;}
		public bool IsIP {get; set;}
		public bool IsAgentScheme {get; set;}
		
		public bool IsQualified {get; set;}
		
		public User() {
		}
	}
	
	/// <summary>
	/// Each flag defaults to false; its summary shows the sample text form it refers to.
	/// </summary>
	public class CustomPadeg {
		
		/// <summary>
		/// true - false: Дирректора Иванова Ивана Ивановича на основании Устава
		/// </summary>
		public bool BossName {get; set;}
		
		/// <summary>
		/// true - false: Директору
		/// </summary>
		public bool BossTitlePodit {get; set;}
		
		/// <summary>
		/// true - false: Иванова Ивана Ивановича
		/// </summary>
		public bool UserName {get; set;}
		
		/// <summary>
		/// true - false: Иванову Ивану Ивановичу
		/// </summary>
		public bool UserNameDatel {get; set;}
		
		/// <summary>
		/// true - false: Иванова Ивана Ивановича
		/// </summary>
		public bool UserNameVinit {get; set;}
		
		/// <summary>
		/// true - false: Иванова И. И.
		/// </summary>
		public bool BossInitials {get; set;}
		
		/// <summary>
		/// true - false: Иванов И. И.
		/// </summary>
		public bool UserInitials {get; set;}
		
		/// <summary>
		/// true - false: Директор
		/// </summary>
		public bool BossTitle {get; set;}
	}
	
}
