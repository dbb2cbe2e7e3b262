-- The example's data: patient P001 in his third stay (two earlier ones, the second without a
-- diagnosis), P002 a second number with the same INP_NO, the catalog of station DOCTWS.
INSERT INTO PAT_MASTER_INDEX VALUES ('P001', '张三', 'Z1001'), ('P002', '张三', 'Z1001');
INSERT INTO PAT_VISIT VALUES ('P001', 1, '2024-01-05 09:30:00'), ('P001', 2, '2024-06-10 14:00:00'),
    ('P001', 3, '2025-03-01 08:15:00'), ('P002', 1, '2023-02-01 10:00:00');
INSERT INTO FINAL_CHIEF_DIAGNOSIS VALUES ('P001', 1, 1, '社区获得性肺炎'), ('P001', 3, 1, '2型糖尿病'),
    ('P002', 1, 1, '急性阑尾炎');
INSERT INTO USERS VALUES ('DOC01', '李医生', 1), ('NURSE01', '王护士', 0);

INSERT INTO EMR_CATALOG_DICT VALUES
    ('AA', '病案首页', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.MRFirstPages.UCMRFirstPageContainer'),
    ('01', '住院病历', '1', 4, 5, 0, '1', '0', '', ''),
    ('AB', '入院记录', '2', 6, 6, 1, '1', '0', '', ''),
    ('AC', '病程记录', '2', 6, 6, 0, '1', '0', '', ''),
    ('AD', '手术记录', '2', 6, 6, 0, '1', '0', '', ''),
    ('26', '既往病历', '1', 2, 2, 1, '1', '0', '', ''),
    ('16', '质控信息', '1', 3, 3, 1, '1', '0', '', ''),
    ('19', '体温录入', '1', 7, 7, 1, '1', '0', '', ''),
    ('31', '检查申请', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.EMREdit.UCExamApplyList'),
    ('AU', '门诊首页', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.MZFirstPages.UCMZFirstPageContainer'),
    ('29', '医嘱', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.EMREdit.UCEMROrders'),
    ('20', '检验结果', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.EMREdit.UCLabResult'),
    ('13', '体温单', '1', 2, 2, 1, '1', '1', 'EmrStandIns.dll', 'ELBEREX.EmrTemperature.UCTemperature'),
    ('90', '外部程序', '1', 3, 3, 1, '1', '2', '/bin/sh',
        '-c "read pwd; echo [PATIENT_ID] [VISIT_ID] [USER_ID] $pwd [INP_NO] > /tmp/emr_external.txt" [USER_PWD]');
INSERT INTO EMR_CATALOG_BY_MODULE VALUES
    ('DOCTWS', 'AA', '00', 1, 1), ('DOCTWS', '01', '00', 2, 1), ('DOCTWS', 'AB', '01', 1, 1),
    ('DOCTWS', 'AC', '01', 2, 1), ('DOCTWS', 'AD', '01', 3, 0), ('DOCTWS', '26', '00', 3, 1),
    ('DOCTWS', '16', '00', 4, 1), ('DOCTWS', '19', '00', 5, 1), ('DOCTWS', '31', '00', 6, 1),
    ('DOCTWS', 'AU', '00', 7, 1), ('DOCTWS', '29', '00', 8, 1), ('DOCTWS', '20', '00', 9, 1),
    ('DOCTWS', '13', '00', 10, 1), ('DOCTWS', '90', '00', 11, 1);

INSERT INTO MR_FILE_INDEX (PATIENT_ID, VISIT_ID, FILE_NO, FILE_NAME, TOPIC, CREATOR_NAME, CREATOR_ID,
    CREATE_DATE_TIME, LAST_MODIFY_DATE_TIME, MR_CLASS, PRINT_FLAG, MR_CODE, FILE_FLAG, PARENT_NAME,
    SUPPER_NAME, HOUSEMAN, CAPTION_DATE_TIME) VALUES
    ('P001', 3, 1, 'P001_3_1.rtf', '入院记录', '李医生', 'DOC01', '2025-03-01 10:00:00', '2025-03-01 11:20:00',
        'AB', NULL, 'AB01', '3', '赵主治', '钱主任', '孙实习', '2025-03-01 10:00:00'),
    ('P001', 3, 2, 'P001_3_2.rtf', '首次病程', '李医生', 'DOC01', '2025-03-01 12:00:00', '2025-03-01 12:30:00',
        'AC', 1, 'AC01', '2', '赵主治', '', '', '2025-03-01 12:00:00'),
    ('P001', 3, 3, 'P001_3_3.rtf', '日常病程', '李医生', 'DOC01', '2025-03-02 09:00:00', '2025-03-02 09:10:00',
        'AC', 0, 'AC02', 'T', '', '', '孙实习', '2025-03-02 09:00:00'),
    ('P001', 3, 4, 'P001_3_4.rtf', '手术记录', '周医生', 'DOC02', '2025-03-03 15:00:00', '2025-03-03 16:00:00',
        'AD', 0, 'AD01', '1', '', '', '', '2025-03-03 15:00:00'),
    ('P001', 3, 5, 'P001_3_5.txt', '术后记录', '周医生', 'DOC02', '2025-03-04 08:00:00', '2025-03-04 08:00:00',
        'AD', 0, 'AD02', '0', '', '', '', '2025-03-04 08:00:00'),
    ('P001', 3, 6, 'P001_3_6.rtf', '麻醉记录', '吴医生', 'DOC03', '2025-03-04 09:00:00', '2025-03-04 09:00:00',
        'AD', 0, 'AD03', '9', '', '', '', '2025-03-04 09:00:00'),
    ('P001', 2, 1, 'P001_2_1.rtf', '入院记录', '李医生', 'DOC01', '2024-06-10 15:00:00', '2024-06-10 15:00:00',
        'AB', 0, 'AB01', '1', '', '', '', '2024-06-10 15:00:00');
INSERT INTO MR_FILE_OPEN VALUES ('P001', 3, 'P001_3_2.rtf', 1, 'DOC02', '周医生', '外科', 'WS-SURGERY-02');
