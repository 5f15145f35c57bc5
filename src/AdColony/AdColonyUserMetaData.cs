/*
 * Enumerations of user demographic categories for ad metadata; each lists Unknown first, so a
 * field left unset reads as Unknown.
 */
using System;

namespace AdColony
{
    public enum AdMetadataGenderType {
        Unknown,
        Male,
        Female
    };

    public enum AdMetadataMaritalStatusType {
        Unknown,
        Single,
        Married
    };

    public enum AdMetadataEducationLevelType {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    };
}
